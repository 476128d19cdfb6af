/*
 * Shows another player's profile preview: name, best score, title style, character sprite with
 * ride and pets, skin icon and four artifact slots. Open fills the widgets from the padded option
 * list, then calls Init followed by RefreshDisplay on the character preview. Close only
 * deactivates the object; the close handler stays attached, and Open removes it before adding it
 * again.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPreviewPanel : MonoBehaviour {
	/// <summary>
	/// Receives the sprite name, ride code, deco level, grade and two pet level data objects from
	/// Open.
	/// </summary>
	public CharacterPerview charPreview;

	public UILabel lblName;
	public UIButton btnClose;

	public UISprite pnlTitle;

	public UILabel lblBestScore;

	public UISprite spArtifactBackGroundRuneBase;
	public UISprite spArtifactBackGroundRuneEx;
	public UISprite spArtifactBackGroundAccBase;
	public UISprite spArtifactBackGroundAccEx;

	public UISprite spArtifactRuneBase;
	public UISprite spArtifactRuneEx;
	public UISprite spArtifactAccBase;
	public UISprite spArtifactAccEx;

	public UISprite spSkinIcon;

	/// <summary>
	/// options_p is copied into 13 slots so short lists read as empty strings instead of throwing;
	/// extra entries beyond 13 are ignored. Slot order: 0 character type, 1 ride code, 2 base pet type,
	/// 4 pet level, 5 grade, 6 extra pet id, 7 pet suffix for the sprite, 8 and 10 rune base and
	/// extra, 9 and 11 accessory base and extra, 12 skin color.
	/// </summary>
	public void Open(string name_p, List<string> options_p, long bestScore_p) {
		List<string> list = new List<string> { string.Empty,
												string.Empty,
												string.Empty,
												string.Empty,
												string.Empty,
												string.Empty,
												string.Empty,
												string.Empty,
												string.Empty,
												string.Empty,
												string.Empty,
												string.Empty,
												string.Empty};

		// The loop stops at whichever list is shorter, so missing options stay empty strings.
		for(int i = 0 ; i < list.Count && i < options_p.Count ; ++i) {
			list[i] = options_p[i];
		}

		//디스플레이
		gameObject.SetActive(true);
		//버튼
		UIEventListener.Get(btnClose.gameObject).onClick -= OnClickClose;
		// Removing before adding keeps one close handler across repeated opens.
		UIEventListener.Get(btnClose.gameObject).onClick += OnClickClose;
		
		//이름
		lblName.text = name_p;

		string charType = list[0];

		string petType = string.Empty;
		string characterColor = string.Empty;
		string spriteName = string.Empty;
		// For example, character type "3" with suffix "A" gives "CHAR3_A"; an empty suffix gives
		// "CHAR3_C".
		if(!string.IsNullOrEmpty(list[7]))
		{
			petType = list[7];
			spriteName = string.Format("CHAR{0}_{1}", charType, petType);
		}
		else
		{
			spriteName = string.Format("CHAR{0}_C", charType);
		}

		characterColor = list[12];
		
		// The skin icon is hidden when slot 12 is empty. Otherwise its sprite is "avatar_icon_"
		// followed by the colour.
		if(!string.IsNullOrEmpty(characterColor))
		{
			spSkinIcon.gameObject.SetActive(true);
			spSkinIcon.spriteName = string.Format("avatar_icon_{0}", characterColor);
			spSkinIcon.MakePixelPerfect();
		}
		else
		{
			spSkinIcon.gameObject.SetActive(false);
		}

		//캐릭터
		string vehicleCode = list[1];
		string dragonType = list[2];
		// Slot 3 is not read anywhere in this method.
		int dragonLevel = Util.GetInt(list[4]);

		int characterGrade = Util.GetInt(list[5]);
		string petId = list[6];

		// Negative grades are clamped to 0; only grade 1 selects the alternate title sprite.
		if(characterGrade < 0) {
			characterGrade = 0;
		}
		
		if(characterGrade == 1) {
			pnlTitle.spriteName="user_info_text_e";
		} else {
			pnlTitle.spriteName="user_info_text";
		}

		lblBestScore.text = string.Format(TextDatas.GetInstance().GetString("SCORE"), UIManager.GetCommaScore(bestScore_p));

		// The deco level passed to the preview is derived by PlayerInfo from the ride code and the
		// base pet level.
		int deco = PlayerInfo.GetInstance().TransformDecoLevel(vehicleCode, dragonLevel);

		PetLevelData petLevelData_base = PetAbilityData.GetInstance().GetPetLevelData(dragonType);
		// The extra pet's level data is looked up by the id in slot 6, and the base pet's by the
		// type in slot 2.
		PetLevelData petLevelData_ex = PetAbilityData.GetInstance().GetPetLevelData(petId);

		charPreview.Init(spriteName, vehicleCode, deco, characterGrade, petLevelData_base, petLevelData_ex);
		charPreview.RefreshDisplay();

		// artifact
		spArtifactRuneBase.gameObject.SetActive(false);
		ArtifactData artifactRune_base = null;
		if(!string.IsNullOrEmpty(list[8])) {
			artifactRune_base = ArtifactAbilityData.GetInstance().GetArtifactData(list[8]);
			if(artifactRune_base != null && !string.IsNullOrEmpty(artifactRune_base.grade)) {
				spArtifactRuneBase.gameObject.SetActive(true);
				spArtifactRuneBase.spriteName = artifactRune_base.icon;
				spArtifactRuneBase.MakePixelPerfect();
				// After MakePixelPerfect sets the native size, the x and y scale are halved so the
				// icon draws at half size; z is unchanged.
				spArtifactRuneBase.transform.localScale = new Vector3(spArtifactRuneBase.transform.localScale.x/2.0f, spArtifactRuneBase.transform.localScale.y/2.0f, spArtifactRuneBase.transform.localScale.z);
			}
		}
		// The category string, "RUNE" here and "ACC" for accessories, goes with the artifact data
		// when choosing the background sprite.
		spArtifactBackGroundRuneBase.spriteName = UIManager.GetInstance().GetArtifactBGSpriteName("RUNE", artifactRune_base);
		
		spArtifactRuneEx.gameObject.SetActive(false);
		ArtifactData artifactRune_ex = null;
		if(!string.IsNullOrEmpty(list[10])) {
			artifactRune_ex = ArtifactAbilityData.GetInstance().GetArtifactData(list[10]);
			if(artifactRune_ex != null && !string.IsNullOrEmpty(artifactRune_ex.grade)) {
				spArtifactRuneEx.gameObject.SetActive(true);
				spArtifactRuneEx.spriteName = artifactRune_ex.icon;
				spArtifactRuneEx.MakePixelPerfect();
				spArtifactRuneEx.transform.localScale = new Vector3(spArtifactRuneEx.transform.localScale.x/2.0f, spArtifactRuneEx.transform.localScale.y/2.0f, spArtifactRuneEx.transform.localScale.z);
			}
		}
		spArtifactBackGroundRuneEx.spriteName = UIManager.GetInstance().GetArtifactBGSpriteName("RUNE", artifactRune_ex);
		
		spArtifactAccBase.gameObject.SetActive(false);
		ArtifactData artifactAcc_base = null;
		if(!string.IsNullOrEmpty(list[9])) {
			artifactAcc_base = ArtifactAbilityData.GetInstance().GetArtifactData(list[9]);
			if(artifactAcc_base != null && !string.IsNullOrEmpty(artifactAcc_base.grade)) {
				spArtifactAccBase.gameObject.SetActive(true);
				spArtifactAccBase.spriteName = artifactAcc_base.icon;
				spArtifactAccBase.MakePixelPerfect();
				spArtifactAccBase.transform.localScale = new Vector3(spArtifactAccBase.transform.localScale.x/2.0f, spArtifactAccBase.transform.localScale.y/2.0f, spArtifactAccBase.transform.localScale.z);
			}
		}
		spArtifactBackGroundAccBase.spriteName = UIManager.GetInstance().GetArtifactBGSpriteName("ACC", artifactAcc_base);
		
		spArtifactAccEx.gameObject.SetActive(false);
		ArtifactData artifactAcc_ex = null;
		if(!string.IsNullOrEmpty(list[11])) {
			artifactAcc_ex = ArtifactAbilityData.GetInstance().GetArtifactData(list[11]);
			if(artifactAcc_ex != null && !string.IsNullOrEmpty(artifactAcc_ex.grade)) {
				spArtifactAccEx.gameObject.SetActive(true);
				spArtifactAccEx.spriteName = artifactAcc_ex.icon;
				spArtifactAccEx.MakePixelPerfect();
				spArtifactAccEx.transform.localScale = new Vector3(spArtifactAccEx.transform.localScale.x/2.0f, spArtifactAccEx.transform.localScale.y/2.0f, spArtifactAccEx.transform.localScale.z);
			}
		}
		spArtifactBackGroundAccEx.spriteName = UIManager.GetInstance().GetArtifactBGSpriteName("ACC", artifactAcc_ex);
	}

	public void OnClickClose(GameObject go) {
		Close();
	}

	/// <summary>
	/// Only deactivates the object; the widget contents and the close handler are left as they are.
	/// </summary>
	public void Close() {
		gameObject.SetActive(false);
	}
}
