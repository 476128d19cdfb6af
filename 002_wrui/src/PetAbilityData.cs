using System.Collections.Generic;
using lormevex;

/// <summary>
/// The pet table and the texts of the pets' abilities. A kind's ability text comes from where it
/// runs (TextDatas.PET_ABILITY_DESC by PET_TYPE) with its level; legend (L) pets add a legend
/// ability; SL, SX and UL pets have special abilities (TextDatas.PET_SPECIAL_ABILITY by index). A
/// level starts at (level - 1) times the experience the server gives for a level (INIT's
/// PET_LEVELUP_EXP_RATIO).
/// </summary>
public class PetAbilityData
{
	static PetAbilityData instance;

	public static PetAbilityData GetInstance()
	{
		if (instance == null)
		{
			instance = new PetAbilityData();
		}
		return instance;
	}

	Dictionary<string, PetLevelData> petLevelDatas = new Dictionary<string, PetLevelData>
	{
		{ "P1", new PetLevelData { type = "P1", grade = "N", pType = PET_TYPE.SKY, name = "Pet 1" } },
		{ "P2", new PetLevelData { type = "P2", grade = "R", pType = PET_TYPE.LAND, name = "Pet 2" } },
		{ "P3", new PetLevelData { type = "P3", grade = "SR", pType = PET_TYPE.SUPPORT, name = "Pet 3" } },
		{ "P4", new PetLevelData { type = "P4", grade = "L", pType = PET_TYPE.SKY, name = "Pet 4" } },
		{ "P5", new PetLevelData { type = "P5", grade = "X", pType = PET_TYPE.LAND, name = "Pet 5" } },
		{ "P6", new PetLevelData { type = "P6", grade = "SL", pType = PET_TYPE.SKY, name = "Pet 6" } },
		{ "P7", new PetLevelData { type = "P7", grade = "SX", pType = PET_TYPE.LAND, name = "Pet 7" } },
		{ "P8", new PetLevelData { type = "P8", grade = "UL", pType = PET_TYPE.SUPPORT, name = "Pet 8" } },
	};

	Dictionary<string, int> petMaxLevels = new Dictionary<string, int>
	{
		{ "N", 5 }, { "R", 10 }, { "SR", 15 }, { "L", 20 }, { "X", 25 }, { "SL", 30 }, { "SX", 30 }, { "UL", 30 },
	};

	/// <summary>
	/// The kind's row of the pet table, or null for a kind it does not hold.
	/// </summary>
	public PetLevelData GetPetLevelData(string petType)
	{
		if (string.IsNullOrEmpty(petType) || !petLevelDatas.ContainsKey(petType))
		{
			return null;
		}
		return petLevelDatas[petType];
	}

	public int GetPetMaxLevel(string grade)
	{
		return petMaxLevels[grade];
	}

	public int GetPetStartExp(string grade, int level)
	{
		return (level - 1) * GAME_DATA.petLevelUpExpRatio;
	}

	public string GetPetAbilityDescForBook(string petType)
	{
		return TextDatas.GetInstance().GetListString("PET_ABILITY_DESC", (int)GetPetLevelData(petType).pType);
	}

	public string GetPetAbilityDescByPetTypeAndLevel(string petType, int level)
	{
		return GetPetAbilityDescForBook(petType) + string.Format(TextDatas.PET_ABILITY_LEVEL, level);
	}

	public string GetPetLegendAbilityDescByPetTypeAndLevel(string petType, int level)
	{
		return string.Format(TextDatas.PET_LEGEND_ABILITY_DESC, level);
	}

	public string GetPetAbilityDesc(string petIndex)
	{
		PetCard card = GetPetCard(petIndex);
		return GetPetAbilityDescByPetTypeAndLevel(card.type, card.level);
	}

	public string GetPetLegendAbilityDesc(string petIndex)
	{
		PetCard card = GetPetCard(petIndex);
		return GetPetLegendAbilityDescByPetTypeAndLevel(card.type, card.level);
	}

	/// <summary>
	/// The card's special abilities, one text each in the card's order.
	/// </summary>
	public List<string> GetPetSpecialAbilityDescListByPetCard(PetCard petCard)
	{
		List<string> list = new List<string>();
		foreach (PetSpecialLevelData special in petCard.specialLevelDataList)
		{
			list.Add(string.Format(TextDatas.PET_SPECIAL_ABILITY_DESC, TextDatas.GetInstance().GetListString("PET_SPECIAL_ABILITY", special.index), special.level));
		}
		return list;
	}

	public List<string> GetPetSpecialAbilityDescList(string petIndex)
	{
		return GetPetSpecialAbilityDescListByPetCard(GetPetCard(petIndex));
	}

	PetCard GetPetCard(string petIndex)
	{
		return PlayerInfo.GetInstance().petCardList.Find(card => card.index == petIndex);
	}
}
