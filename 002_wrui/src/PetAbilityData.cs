/// <summary>
/// The pets' data by kind. So far the screens read a kind's level data.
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

	/// <summary>
	/// The level data of the pet kind, or null when no kind is named.
	/// </summary>
	public PetLevelData GetPetLevelData(string type)
	{
		if (string.IsNullOrEmpty(type))
		{
			return null;
		}

		PetLevelData data = new PetLevelData();
		data.type = type;
		return data;
	}
}
