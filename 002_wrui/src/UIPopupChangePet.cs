using System.Collections.Generic;
using UnityEngine;
using lormevex;

/// <summary>
/// The pet popup: the player's pets (myPets), the pet summons and the combine panel. Open shows it on
/// the page the caller asks for (openMode; 1 is the premium summon, 2 to 4 a summon from the pet pack
/// openProductId, which the player confirmed in the shop and which is bought here) with the combine
/// panel closed; OpenCombineInfoPanel opens it on the combine panel. The pets show in the slots
/// (petSlots, those past the pets hidden): pressing one opens its detail, or, while the combine panel
/// is open, marks it as a material to combine or unmarks it.
/// </summary>
public class UIPopupChangePet : MonoBehaviour
{
	public UIPetCombineInfo panelCombineInfo;
	public PetSlot[] petSlots;

	public int openMode;
	public string openProductId;
	public List<PetCard> myPets;

	void Awake()
	{
		for (int i = 0; i < petSlots.Length; ++i)
		{
			UIEventListener.Get(petSlots[i].gameObject).onClick -= OnClickPetSlot;
			UIEventListener.Get(petSlots[i].gameObject).onClick += OnClickPetSlot;
		}
	}

	public void Open(int mode = 0, bool fromShop = false, string productId = null, bool option = false)
	{
		openMode = mode;
		openProductId = productId;
		gameObject.SetActive(true);
		panelCombineInfo.gameObject.SetActive(false);
		RefreshMyPets();

		if (mode >= 2)
		{
			NetworkManager.GetInstance().SendBuyProduct(productId, PRODUCT_TYPE.PET);
		}
	}

	public void RefreshMyPets()
	{
		myPets = PlayerInfo.GetInstance().petCardList;
		for (int i = 0; i < petSlots.Length; ++i)
		{
			petSlots[i].gameObject.SetActive(i < myPets.Count);
			if (i < myPets.Count)
			{
				bool isMaterial = panelCombineInfo.gameObject.activeSelf && panelCombineInfo.materialPets.Contains(myPets[i].index);
				petSlots[i].SetSlotData(myPets[i], true, true, false, PlayerInfo.GetInstance().IsSelectedPet(myPets[i].index), isMaterial);
			}
		}
	}

	void OnClickPetSlot(GameObject go)
	{
		for (int i = 0; i < myPets.Count && i < petSlots.Length; ++i)
		{
			if (petSlots[i].gameObject != go)
				continue;

			if (panelCombineInfo.gameObject.activeSelf)
			{
				if (!panelCombineInfo.materialPets.Remove(myPets[i].index))
					panelCombineInfo.materialPets.Add(myPets[i].index);
				RefreshMyPets();
			}
			else
			{
				OpenPetDetail(myPets[i]);
			}
			return;
		}
	}

	void OpenPetDetail(PetCard petCard_p)
	{
		UIManager.GetInstance().PopupPet().OpenAndDisableAllPanel();
		UIManager.GetInstance().PopupPet().popupPetDetailAbility.OpenPetCardInfo(petCard_p, PetAbilityData.GetInstance().GetPetLevelData(petCard_p.type));
	}

	/// <summary>
	/// Opens the popup on the combine panel for the pet to power up.
	/// </summary>
	public void OpenCombineInfoPanel(PetCard petCard_p, PetLevelData petLevelData_p)
	{
		Open();
		panelCombineInfo.Open(petCard_p);
	}

	/// <summary>
	/// The combine's reply (PETLEVELUP): the materials are gone, and no longer chosen for runs, and the
	/// powered-up pet's detail shows its new level, with the level-up effect when it rose.
	/// </summary>
	public void ShowCombineLevelUp()
	{
		foreach (string index in panelCombineInfo.materialPets)
			PlayerInfo.GetInstance().DeSelectPet(index);
		panelCombineInfo.materialPets.Clear();
		RefreshMyPets();
		PetCard petCard = myPets.Find(card => card.index == panelCombineInfo.mainPetIndex);
		panelCombineInfo.mainPetSlot.SetSlotData(petCard, true, true, false, false, false);
		OpenPetDetail(petCard);
		UIManager.GetInstance().PopupPet().popupPetDetailAbility.ShowCombineLevelUp();
	}
}
