using System.Collections.Generic;
using UnityEngine;
using lormevex;

/// <summary>
/// The pet popup: the player's pets (myPets), the pet summons and the combine panel. Open shows it on
/// the page the caller asks for (openMode; 1 is the premium summon, 2 to 4 a summon from the pet pack
/// openProductId, which the player confirmed in the shop and which is bought here) with the combine
/// panel closed; OpenCombineInfoPanel opens it on the combine panel.
/// </summary>
public class UIPopupChangePet : MonoBehaviour
{
	public UIPetCombineInfo panelCombineInfo;

	public int openMode;
	public string openProductId;
	public List<PetCard> myPets;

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
	}

	/// <summary>
	/// Opens the popup on the combine panel for the pet to power up.
	/// </summary>
	public void OpenCombineInfoPanel(PetCard petCard_p, PetLevelData petLevelData_p)
	{
		Open();
		panelCombineInfo.Open(petCard_p);
	}
}
