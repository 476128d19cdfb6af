// Stand-in for 2D Toolkit's animated sprite (tk2dAnimatedSprite) and its clip collection
// (tk2dSpriteAnimation): there is no art, so the sprite records the collection it was given and the
// clip it was last told to play.
using UnityEngine;

public class tk2dSpriteAnimation : MonoBehaviour
{
}

public class tk2dAnimatedSprite : MonoBehaviour
{
	/// <summary>The clip collection the sprite plays from.</summary>
	public tk2dSpriteAnimation anim;
	/// <summary>The tint the sprite is drawn with.</summary>
	public Color color = new Color(1f, 1f, 1f, 1f);

	/// <summary>The clip last played by name (null until one is).</summary>
	public string clip { get; private set; }
	/// <summary>The time into the clip at which it last started.</summary>
	public float clipStartTime { get; private set; }
	public bool isPlaying { get; private set; }

	/// <summary>Plays the current clip from its start.</summary>
	public void Play() { Play(clip, 0f); }

	/// <summary>Plays the current clip from the given time.</summary>
	public void Play(float clipStartTime) { Play(clip, clipStartTime); }

	public void Play(string name) { Play(name, 0f); }

	public void Play(string name, float clipStartTime)
	{
		clip = name;
		this.clipStartTime = clipStartTime;
		isPlaying = true;
	}

	public void Stop() { isPlaying = false; }
}
