/// <summary>
/// The player's settings.
/// </summary>
public class Options
{
	static Options instance;

	float _bgmVol = 1f;
	float _soundVol = 1f;

	public static Options GetInstance()
	{
		if (instance == null)
		{
			instance = new Options();
		}
		return instance;
	}

	/// <summary>
	/// The music's volume, 0 to 1 (there is no audio device to play it).
	/// </summary>
	public float GetBGMVol()
	{
		return _bgmVol;
	}

	public void SetBGMVol(float vol)
	{
		_bgmVol = vol;
	}

	/// <summary>
	/// The sound effects' volume, 0 to 1.
	/// </summary>
	public void SetSoundVol(float vol)
	{
		_soundVol = vol;
	}

	/// <summary>
	/// How much effect art the device draws, 3 being the most.
	/// </summary>
	public static int staticPerformanceLevel;
}
