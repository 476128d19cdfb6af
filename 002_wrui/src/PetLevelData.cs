/// <summary>
/// A pet kind's data. So far its kind (type).
/// </summary>
public class PetLevelData
{
	public string type;
}
