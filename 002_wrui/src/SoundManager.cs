/// <summary>
/// The game's sound effects. There is no audio device here, so a sound only counts its plays.
/// </summary>
public class SoundManager
{
	static SoundManager instance;

	public static SoundManager GetInstance()
	{
		if (instance == null)
		{
			instance = new SoundManager();
		}
		return instance;
	}

	public SoundEffect summon = new SoundEffect();
}

public class SoundEffect
{
	public int playCount;

	public void PlaySound()
	{
		playCount++;
	}
}
