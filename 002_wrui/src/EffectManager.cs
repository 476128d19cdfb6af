using UnityEngine;

/// <summary>
/// Starts and stops the field's effects: an effect with an animator is an object shown while it
/// plays.
/// </summary>
public class EffectManager
{
	static EffectManager instance;

	public static EffectManager GetInstance()
	{
		if (instance == null)
		{
			instance = new EffectManager();
		}
		return instance;
	}

	public void StartParticle(Animator effect)
	{
		effect.gameObject.SetActive(true);
	}

	public void StopParticle(Animator effect)
	{
		effect.gameObject.SetActive(false);
	}

	/// <summary>
	/// The named effect's art over the object for the time (the boss's hit flash); there is no
	/// renderer, so nothing is drawn.
	/// </summary>
	public void StartEffect(string effectName, FieldObject target, float time)
	{
	}
}
