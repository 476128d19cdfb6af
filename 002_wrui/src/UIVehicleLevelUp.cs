using UnityEngine;

/// <summary>
/// The ride's level-up popup with its skill tree, shown for a ride by OpenLevelUpPanel: a skill
/// button opens the skill's panel (OpenSkillUpPanel); a skill the ride has too few skill points for
/// opens the offer to buy the missing points (OpenBuySkillPoint).
/// </summary>
public class UIVehicleLevelUp : MonoBehaviour
{
	public UIVehicleSkillup skillUpPanel;
	public GameObject pnlBuySkillPoint;
	public UILabel lblBuySkillPoint;
	public UISprite spBuySkillIcon;
	public string vehicleCode;

	public void OpenLevelUpPanel(string vehicleCode_p)
	{
		vehicleCode = vehicleCode_p;
		gameObject.SetActive(true);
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
