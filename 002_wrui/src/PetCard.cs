/// <summary>
/// One of the player's pets as the play setting reads it: its index (the server's key), kind (type)
/// and level, and whether it is recommended for the run at hand.
/// </summary>
public class PetCard
{
	public string index;
	public string type;
	public int level;
	public bool isRecommend;

	public PetCard Clone()
	{
		return (PetCard)MemberwiseClone();
	}
}
