using UnityEngine;

/// <summary>
/// The change-pet popup's combine panel: the pet being powered up by combining other pets into it.
/// It keeps the pet's level from when the combine began (GetOldCombinePetLevel), so that the pet's
/// detail plays the level-up effect once the level has risen.
/// </summary>
public class UIPetCombineInfo : MonoBehaviour
{
	public PetSlot mainPetSlot;

	int _oldCombinePetLevel;

	public void Open(PetCard petCard_p)
	{
		gameObject.SetActive(true);
		mainPetSlot.SetSlotData(petCard_p, true, true, false, false, false);
		SetOldCombinePetLevel(petCard_p.level);
	}

	public int GetOldCombinePetLevel()
	{
		return _oldCombinePetLevel;
	}

	public void SetOldCombinePetLevel(int level)
	{
		_oldCombinePetLevel = level;
	}
}
