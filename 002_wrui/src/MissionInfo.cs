/*
 * Shows a mission goal as a comma-formatted target value next to a sprite chosen by mission type,
 * then shifts the panel holding both to the requested alignment; GetWidth reads the same sizes
 * after SetData.
 */
using UnityEngine;

public class MissionInfo : MonoBehaviour
{
	public const string ALIGN_CENTER = "CENTER";
	public const string ALIGN_LEFT = "LEFT";
	public const string ALIGN_RIGHT = "RIGHT";

	public UILabel lblValue;
	public UISprite pnlText;
	public GameObject mainPanel;

	public UISprite missionSprite2;

	/// <summary>
	/// Reset to zero on each SetData and used as the panel's vertical position.
	/// </summary>
	private float _centerY;

	public void SetData(MissionData_old md_p)
	{
		SetData(md_p, ALIGN_CENTER);
	}

	public void SetData(MissionData_old md_p, string align_p)
	{
		this._centerY = 0f;

		if (missionSprite2 != null)
		{
			missionSprite2.enabled = false;
		}

		this.lblValue.text = UIManager.GetCommaScore(md_p.targetValue);

		switch (md_p.missionType)
		{
		case MissionData_old.MISSION_TYPE_SCORE:
			this.pnlText.spriteName = "font_mission_01";
			break;
		case MissionData_old.MISSION_TYPE_DISTANCE:
			// Only distance targets get the "m" suffix; an unmatched type keeps the previous
			// sprite.
			this.lblValue.text += "m";
			this.pnlText.spriteName = "font_mission_02";
			break;
		case MissionData_old.MISSION_TYPE_MONSTER:
			this.pnlText.spriteName = "font_mission_03";
			break;
		case MissionData_old.MISSION_TYPE_BONUS:
			this.pnlText.spriteName = "font_mission_04";
			break;
		case MissionData_old.MISSION_TYPE_WINGCOIN:
			this.pnlText.spriteName = "font_mission_05";
			break;
		}
		// Resizing first makes the sprite scale used below match the chosen sprite.
		this.pnlText.MakePixelPerfect();

		float offset = 0f;

		switch (align_p)
		{
		case ALIGN_CENTER:
			// Label width 100 and sprite width 40 give (100 - 40) * 0.5 = 30.
			offset = (this.lblValue.relativeSize.x * this.lblValue.transform.localScale.x - this.pnlText.transform.localScale.x) * 0.5f;
			break;
		case ALIGN_RIGHT:
			offset = -(this.lblValue.relativeSize.x * this.lblValue.transform.localScale.x);
			break;
		// LEFT and any unmatched string take this branch.
		default:
			offset = (this.lblValue.relativeSize.x * this.lblValue.transform.localScale.x);
			break;
		}

		this.mainPanel.transform.localPosition = new Vector3(offset, _centerY, 0f);
	}

	public float GetWidth()
	{
		// Label width 100 plus sprite width 40 gives 140.
		return (this.lblValue.relativeSize.x * this.lblValue.transform.localScale.x + this.pnlText.transform.localScale.x);
	}
}
