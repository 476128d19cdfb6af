using UnityEngine;

/// <summary>
/// The stage setting popup: the pets (uiPet) and rides (uiVehicle) to choose for a stage, with a
/// preview of the runner as chosen (RefreshPreview).
/// </summary>
public class UIPopupStageSetting : MonoBehaviour
{
	public UIPetList uiPet;
	public UIVehicleList uiVehicle;
	public CharacterPerview charPreview;

	public void RefreshPreview()
	{
		PlayerInfo p = PlayerInfo.GetInstance();
		charPreview.Init(p.GetCharacterCardSpriteName(p.charCardType), p.vehicle, p.GetDecoVehicleLevel(), p.GetEvolutionVehicleLevel(), p.petData, p.petData2);
		charPreview.RefreshDisplay();
	}
}
