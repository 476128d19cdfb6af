using UnityEngine;

/// <summary>
/// The ride's level-up popup with its skill tree, shown for a ride by OpenLevelUpPanel: a skill
/// button opens the skill's panel (OpenSkillUpPanel); a skill the ride has too few skill points for
/// opens the offer to buy the missing points (OpenBuySkillPoint). The skill buttons (skillButtons,
/// by skill number) show for the ride whether each skill is locked (the last skill, 29, until the ride
/// has learned the others) and learned (the last skill once it has a level), and the last skill's
/// level.
/// </summary>
public class UIVehicleLevelUp : MonoBehaviour
{
	public UIVehicleSkillup skillUpPanel;
	public VehicleSkillButton[] skillButtons;
	public GameObject pnlBuySkillPoint;
	public UILabel lblBuySkillPoint;
	public UISprite spBuySkillIcon;
	public string vehicleCode;

	public void OpenLevelUpPanel(string vehicleCode_p)
	{
		vehicleCode = vehicleCode_p;
		gameObject.SetActive(true);

		VehicleCard card = PlayerInfo.GetInstance().GetVehicleCard(vehicleCode);
		for (int i = 0; i < skillButtons.Length; i++)
		{
			skillButtons[i].Set(i, vehicleCode, this, i == 29 && card.skill.Count < 29);
			skillButtons[i].SetAcquire(i == 29 ? card.lastSkillLevel > 0 : card.skill.Contains(i));
			skillButtons[i].SetLastSkillNum(card.lastSkillLevel);
		}
	}

	public void OpenSkillUpPanel(int skillNum, string vehicleCode, bool isLock, string iconSpriteName)
	{
		skillUpPanel.Open(skillNum, vehicleCode, isLock, iconSpriteName);
	}

	public void OpenBuySkillPoint(int lackSp, int needSp, string vehicleCode, int skillNum, string iconSpriteName)
	{
		pnlBuySkillPoint.SetActive(true);
		lblBuySkillPoint.text = string.Format(TextDatas.POPUP_BUY_SKILL_POINT, lackSp, needSp);
		spBuySkillIcon.spriteName = iconSpriteName;
	}
}
