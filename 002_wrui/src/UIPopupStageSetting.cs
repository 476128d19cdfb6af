using UnityEngine;

/// <summary>
/// The setting popup of a stage or tournament run: the pets (uiPet) and rides (uiVehicle) to
/// choose, with a preview of the runner as chosen (RefreshPreview). Open shows it for that kind of
/// run on the part of the setting named (CHAR, RELAY, RIDE, PET, RUNE or ACC).
/// </summary>
public class UIPopupStageSetting : MonoBehaviour
{
	public UIPetList uiPet;
	public UIVehicleList uiVehicle;
	public CharacterPerview charPreview;
	public PS_TYPE psType;
	public string settingType;

	public void Open(PS_TYPE psType_p, string settingType_p)
	{
		psType = psType_p;
		settingType = settingType_p;
		gameObject.SetActive(true);
	}

	public void RefreshPreview()
	{
		PlayerInfo p = PlayerInfo.GetInstance();
		charPreview.Init(p.GetCharacterCardSpriteName(p.charCardType), p.vehicle, p.GetDecoVehicleLevel(), p.GetEvolutionVehicleLevel(), p.petData, p.petData2);
		charPreview.RefreshDisplay();
	}
}
