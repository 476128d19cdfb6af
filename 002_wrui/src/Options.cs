/// <summary>
/// The player's settings.
/// </summary>
public class Options
{
	/// <summary>
	/// How much effect art the device draws, 3 being the most.
	/// </summary>
	public static int staticPerformanceLevel;
}
