/// <summary>
/// One of the player's character cards as the play setting reads it: its index (the server's key),
/// kind (type), level and grade as a number (gradeValue: C 1, B 2, A 3, S 4), whether it can be
/// taken into a run and whether it is recommended for the run at hand.
/// </summary>
public class CharacterCard
{
	public string index;
	public string type;
	public int level;
	public int gradeValue;
	public bool isEquipmentCard;
	public bool isRecommend;

	public CharacterCard Clone()
	{
		return (CharacterCard)MemberwiseClone();
	}
}
