/*
 * Forwards each call to one of two inspector-assigned components: open and level-up calls go to
 * the detail popup, and ability-change calls go to the change-ability panel.
 */
using UnityEngine;

public class UIPetPopup_DetailAbility : MonoBehaviour
{
	public UIPetPopup_Detail petDetail;
	public UIPetPopup_ChangeAbility petChangeAbility;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// indexBtn_p is the button slot and indexSpecialAbility_p is that slot's special ability
	/// index, as sent by OnBtnLevelupAbility.
	/// </summary>
	public void OpenChangeAbility( PetCard petCard_p, PetLevelData petLevelData_p, int indexBtn_p, int indexSpecialAbility_p )
	{
		petChangeAbility.OpenChangeAbility (petCard_p, petLevelData_p, indexBtn_p, indexSpecialAbility_p);
	}

	public void RefreshNewAbility(bool _isAbilityLevelUp)
	{
		petChangeAbility.RefreshNewAbility (_isAbilityLevelUp);
	}

	public void OpenPetCardInfo( PetCard petCard_p, PetLevelData petLevelData_p, bool isBook = false )
	{
		petDetail.OpenPetCardInfo (petCard_p, petLevelData_p, isBook);
	}
	public void OpenPetCardInfoForSelectProduct( PetCard petCard_p, PetLevelData petLevelData_p )
	{
        petDetail.OpenPetCardSelectProductInfo(petCard_p, petLevelData_p);
	}
	public void OpenPetCardInfoByMysteryBox( string petType, int level )
	{
		petDetail.OpenPetCardInfoByMysteryBox (petType, level);
	}

	public void ShowCombineLevelUp()
	{
		petDetail.ShowCombineLevelUp ();
	}
}
