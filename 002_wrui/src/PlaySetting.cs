/// <summary>
/// What the player takes into a run: the ride, the character who starts and the relay, a sky, a
/// land and a support pet, and two runes and two accessories (the second of each in the extended
/// socket). An empty slot is empty or null.
/// </summary>
public class PlaySetting
{
	public string vehicle = string.Empty;
	public CharacterCard firstChar;
	public CharacterCard relayChar;
	public PetCard petSky;
	public PetCard petLand;
	public PetCard petSupport;
	public ArtifactData rune;
	public ArtifactData runeEx;
	public ArtifactData acc;
	public ArtifactData accEx;

	/// <summary>
	/// Takes the other setting's choices.
	/// </summary>
	public void SetData(PlaySetting ps)
	{
		vehicle = ps.vehicle;
		firstChar = ps.firstChar;
		relayChar = ps.relayChar;
		petSky = ps.petSky;
		petLand = ps.petLand;
		petSupport = ps.petSupport;
		rune = ps.rune;
		runeEx = ps.runeEx;
		acc = ps.acc;
		accEx = ps.accEx;
	}
}
