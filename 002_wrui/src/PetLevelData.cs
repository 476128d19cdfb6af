/// <summary>
/// A pet kind (type) as the pet table holds it: its grade ("N", "R", "SR", "L", "X", "SL", "SX" or
/// "UL"), where it runs (pType) and its name.
/// </summary>
public class PetLevelData
{
	public string type;
	public string grade;
	public PET_TYPE pType;
	public string name;
}

/// <summary>
/// Where a pet runs; a run takes one of each, in the last options PET, PET2 and PET3.
/// </summary>
public enum PET_TYPE
{
	SKY,
	LAND,
	SUPPORT,
}
