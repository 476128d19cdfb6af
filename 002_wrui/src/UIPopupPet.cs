using UnityEngine;

/// <summary>
/// The pet popup that holds a pet's detail and its change-ability panel (popupPetDetailAbility).
/// OpenAndDisableAllPanel shows it with its panels closed. OpenEvolve evolves the pet at once, as the
/// detail's evolve button offers it.
/// </summary>
public class UIPopupPet : MonoBehaviour
{
	public UIPetPopup_DetailAbility popupPetDetailAbility;

	public void OpenAndDisableAllPanel()
	{
		gameObject.SetActive(true);
		popupPetDetailAbility.petDetail.Close();
		popupPetDetailAbility.petChangeAbility.gameObject.SetActive(false);
	}

	public void OpenEvolve(PetCard petCard_p, PetLevelData petLevelData_p)
	{
		OpenAndDisableAllPanel();
		NetworkManager.GetInstance().SendPetEvolution(petCard_p.index);
	}
}
