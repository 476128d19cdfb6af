/// <summary>
/// One block of a map as its text holds it: the ground part, then the hurdle part after a '|' (the
/// parts use ',', '*', '_' and '@' themselves).
/// </summary>
public class MapDataBlock
{
	public string groundStr;
	public string hurdleStr;

	public MapDataBlock(string dataStr)
	{
		string[] parts = dataStr.Split('|');
		groundStr = parts[0];
		hurdleStr = parts.Length > 1 ? parts[1] : string.Empty;
	}
}
