/// <summary>
/// The game camera's shakes.
/// </summary>
public class CameraManager
{
	static CameraManager instance;

	public static CameraManager GetInstance()
	{
		if (instance == null)
		{
			instance = new CameraManager();
		}
		return instance;
	}

	/// <summary>
	/// Shakes the camera for the time with the power along the direction ("V" up and down); there is
	/// no renderer, so nothing is seen.
	/// </summary>
	public void StartEarthquake(float time, float power, string direction)
	{
	}
}
