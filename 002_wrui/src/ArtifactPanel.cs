using UnityEngine;

/// <summary>
/// One artifact in a list: its icon on its grade's background, and its level (none shown for one
/// the player does not own).
/// </summary>
public class ArtifactPanel : MonoBehaviour
{
	public UISprite spBackground;
	public UISprite spIcon;
	public UILabel lblLevel;

	public ArtifactData data;

	/// <summary>
	/// The flags say how the list uses the panel (the stage-setting list passes true as the second);
	/// the panel shows the artifact the same way for each.
	/// </summary>
	public void SetData(ArtifactData data_p, bool option1_p, bool isStageSetting_p, bool option3_p)
	{
		gameObject.SetActive(true);
		data = data_p;

		spBackground.spriteName = UIManager.GetInstance().GetArtifactBGSpriteName(ArtifactAbilityData.TYPE_NAMES[data.type], data);
		spIcon.spriteName = data.icon;
		lblLevel.text = data.level > 0 ? "Lv." + data.level : string.Empty;
	}

	public void Disable()
	{
		gameObject.SetActive(false);
	}
}
