/// <summary>
/// A pet kind's data. So far its kind (type) and where it runs (pType).
/// </summary>
public class PetLevelData
{
	public string type;
	public PET_TYPE pType;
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
