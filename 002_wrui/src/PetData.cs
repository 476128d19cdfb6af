/// <summary>
/// One of the player's pets as the screens read it: its kind (type), its name and whether it flies.
/// </summary>
public class PetData
{
	public string type;
	public string name;
	public bool isSky;
}
