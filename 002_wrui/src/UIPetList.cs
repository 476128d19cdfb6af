using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list of the player's pets (petList), refreshed for the screen it is shown on (listType).
/// </summary>
public class UIPetList : MonoBehaviour
{
	public PET_LIST_TYPE listType;
	public List<PetCard> petList;

	public void RefreshAllPetList(PET_LIST_TYPE listType_p)
	{
		listType = listType_p;
		petList = PlayerInfo.GetInstance().petCardList;
	}
}

public enum PET_LIST_TYPE
{
	STAGE_SETTING,
}
