using System.Collections.Generic;

/// <summary>
/// One pet card as the pet screens read it: the owned pet's index, its kind (type), level and
/// experience, and its special abilities (SL, SX and UL pets) in the order the server lists them.
/// </summary>
public class PetCard
{
	public string index;
	public string type;
	public int level;
	public int exp;
	public List<PetSpecialLevelData> specialLevelDataList;

	public void InitPetCard()
	{
		index = string.Empty;
		type = string.Empty;
		level = 1;
		exp = 0;
		specialLevelDataList = new List<PetSpecialLevelData>();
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
