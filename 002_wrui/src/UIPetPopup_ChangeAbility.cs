using UnityEngine;

/// <summary>
/// The pet popup's panel for changing one special ability of an SL, SX or UL pet: it opens on the
/// ability of the button chosen in the detail (indexBtn, the ability's index indexSpecialAbility);
/// RefreshNewAbility shows the pet's ability there again after a change, with the level-up effect
/// when it rose. Its buttons ask the server to change the ability (btnChange) or to level it up
/// (btnLevelUp).
/// </summary>
public class UIPetPopup_ChangeAbility : MonoBehaviour
{
	public UILabel lblAbility;
	public ParticleSystem particleLevelUp;
	public UIButton btnChange;
	public UIButton btnLevelUp;

	public PetCard petCard;
	public PetLevelData petLevelData;
	public int indexBtn;
	public int indexSpecialAbility;

	void Awake()
	{
		UIEventListener.Get(btnChange.gameObject).onClick -= OnBtnChange;
		UIEventListener.Get(btnChange.gameObject).onClick += OnBtnChange;
		UIEventListener.Get(btnLevelUp.gameObject).onClick -= OnBtnLevelUp;
		UIEventListener.Get(btnLevelUp.gameObject).onClick += OnBtnLevelUp;
	}

	public void OpenChangeAbility(PetCard petCard_p, PetLevelData petLevelData_p, int indexBtn_p, int indexSpecialAbility_p)
	{
		petCard = petCard_p;
		petLevelData = petLevelData_p;
		indexBtn = indexBtn_p;
		indexSpecialAbility = indexSpecialAbility_p;

		gameObject.SetActive(true);
		RefreshNewAbility(false);
	}

	public void RefreshNewAbility(bool _isAbilityLevelUp)
	{
		lblAbility.text = Util.GetRemoveEncondingCharacter(PetAbilityData.GetInstance().GetPetSpecialAbilityDescList(petCard.index)[indexBtn]);

		if (_isAbilityLevelUp)
		{
			particleLevelUp.Play();
		}
	}

	void OnBtnChange(GameObject go)
	{
		NetworkManager.GetInstance().SendPetAbilityChange(petCard.index, indexSpecialAbility);
	}

	void OnBtnLevelUp(GameObject go)
	{
		NetworkManager.GetInstance().SendPetAbilityLevelUp(petCard.index, indexSpecialAbility);
	}
}
