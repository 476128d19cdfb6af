/// <summary>
/// What the player takes into a run.
/// </summary>
public class PlaySetting
{
	public string vehicle = string.Empty;
}
