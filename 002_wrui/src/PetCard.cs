using System.Collections.Generic;

/// <summary>
/// One pet card as the pet screens and the play setting read it: the owned pet's index (the
/// server's key), its kind (type), level and experience, its special abilities (SL, SX and UL pets)
/// in the order the server lists them, and whether it is recommended for the run at hand.
/// </summary>
public class PetCard
{
	public string index;
	public string type;
	public int level;
	public int exp;
	public List<PetSpecialLevelData> specialLevelDataList;
	public bool isRecommend;

	public void InitPetCard()
	{
		index = string.Empty;
		type = string.Empty;
		level = 1;
		exp = 0;
		specialLevelDataList = new List<PetSpecialLevelData>();
	}

	public PetCard Clone()
	{
		return (PetCard)MemberwiseClone();
	}
}

/// <summary>
/// One special ability of a pet: which ability (index) and its level.
/// </summary>
public class PetSpecialLevelData
{
	public int index;
	public int level;
}
