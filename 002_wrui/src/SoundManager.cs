/// <summary>
/// The game's sound effects by name. There is no audio device here, so a sound only counts its plays.
/// </summary>
public class SoundManager
{
	static SoundManager instance;

	public SoundEffect bossStart = new SoundEffect();
	public SoundEffect bossSpear = new SoundEffect();
	public SoundEffect bossStamp = new SoundEffect();
	public SoundEffect bossHit = new SoundEffect();
	public SoundEffect pickCard = new SoundEffect();
	public SoundEffect tornado = new SoundEffect();
	public SoundEffect pressBig = new SoundEffect();
	public SoundEffect press = new SoundEffect();
	public SoundEffect summon = new SoundEffect();

	public static SoundManager GetInstance()
	{
		if (instance == null)
		{
			instance = new SoundManager();
		}
		return instance;
	}

	public void PlayBossHitSound()
	{
		bossHit.PlaySound();
	}

	/// <summary>
	/// Gives each sound effect the clip of its name from the sound bundle (SoundBundleLoader.audioClips).
	/// </summary>
	public void setAudioClipFromBundle()
	{
		foreach (System.Reflection.FieldInfo field in typeof(SoundManager).GetFields())
		{
			SoundEffect effect = field.GetValue(this) as SoundEffect;
			if (effect != null && SoundBundleLoader.audioClips.ContainsKey(field.Name))
			{
				effect.clip = SoundBundleLoader.audioClips[field.Name];
			}
		}
	}
}

/// <summary>
/// One sound effect with its clip. There is no audio device, so playing it makes no sound; it
/// counts its plays.
/// </summary>
public class SoundEffect
{
	public UnityEngine.AudioClip clip;
	public int playCount;

	public void PlaySound()
	{
		PlaySound(false);
	}

	public void PlaySound(bool loop)
	{
		playCount++;
	}
}
