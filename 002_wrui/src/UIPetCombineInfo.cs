using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The change-pet popup's combine panel: the pet being powered up by combining other pets into it.
/// It keeps the pet's level from when the combine began (GetOldCombinePetLevel), so that the pet's
/// detail plays the level-up effect once the level has risen. The pets pressed in the popup while it
/// is open are the materials (materialPets); the combine button sends them to be combined into the pet.
/// </summary>
public class UIPetCombineInfo : MonoBehaviour
{
	public PetSlot mainPetSlot;
	public UIButton btnCombine;
	public string mainPetIndex;
	public List<string> materialPets = new List<string>();

	int _oldCombinePetLevel;

	void Awake()
	{
		UIEventListener.Get(btnCombine.gameObject).onClick -= OnBtnCombine;
		UIEventListener.Get(btnCombine.gameObject).onClick += OnBtnCombine;
	}

	public void Open(PetCard petCard_p)
	{
		gameObject.SetActive(true);
		mainPetIndex = petCard_p.index;
		materialPets.Clear();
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

	// The materials go as one string, their indexes separated by commas.
	void OnBtnCombine(GameObject go)
	{
		NetworkManager.GetInstance().SendPetLevelUp(mainPetIndex, string.Join(",", materialPets.ToArray()));
	}
}
