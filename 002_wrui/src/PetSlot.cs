using UnityEngine;

/// <summary>
/// One pet card in a slot: its name, level and the experience it has toward its next level
/// (combineGauge, which combining other pets into it fills), with marks for a pet chosen for runs and
/// a pet picked to be combined. A book entry shows the kind only.
/// </summary>
public class PetSlot : MonoBehaviour
{
	public UILabel lblName;
	public UILabel lblLevel;
	public UISlider combineGauge;
	public UISprite spSelected;
	public UISprite spMaterial;

	public void SetSlotData(PetCard petCard_p, bool showLevel_p, bool showGauge_p, bool isBook_p, bool isSelected_p, bool isMaterial_p)
	{
		PetLevelData petLevelData = PetAbilityData.GetInstance().GetPetLevelData(petCard_p.type);
		lblName.text = petLevelData.name;
		lblLevel.text = "Lv." + petCard_p.level;
		lblLevel.gameObject.SetActive(showLevel_p && !isBook_p);

		int startExp = PetAbilityData.GetInstance().GetPetStartExp(petLevelData.grade, petCard_p.level);
		int nextExp = PetAbilityData.GetInstance().GetPetStartExp(petLevelData.grade, petCard_p.level + 1);
		combineGauge.sliderValue = (float)(petCard_p.exp - startExp) / (nextExp - startExp);
		combineGauge.gameObject.SetActive(showGauge_p && !isBook_p);

		spSelected.gameObject.SetActive(isSelected_p);
		spMaterial.gameObject.SetActive(isMaterial_p);
	}

	public void SetSlotDataForShop(PetCard petCard_p)
	{
		SetSlotData(petCard_p, true, false, false, false, false);
	}
}
