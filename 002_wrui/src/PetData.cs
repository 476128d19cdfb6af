/// <summary>
/// One of the player's pets as the screens read it: its kind (type) and whether it flies.
/// </summary>
public class PetData
{
	public string type;
	public bool isSky;
}
