/// <summary>
/// The artifact kinds that sit in a run's sockets, as ArtifactData.type numbers them (0 rune, 1
/// accessory).
/// </summary>
public enum ARTIFACT_TYPE
{
	RUNE,
	ACC,
}
