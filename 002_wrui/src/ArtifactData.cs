/// <summary>
/// One artifact (relic): its code, kind (0 rune, 1 accessory, 2 magic), grade and icon sprite, and
/// the level the player has it at (0 when the player does not own it).
/// </summary>
public class ArtifactData
{
	public string code;
	public int type;
	public string grade;
	public string icon;
	public int level;
}
