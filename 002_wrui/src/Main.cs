using UnityEngine;

/// <summary>
/// The game's main loop object. So far only its frame time is read.
/// </summary>
public class Main : MonoBehaviour
{
	/// <summary>
	/// The smoothed time of a frame, which moving things scale their steps by.
	/// </summary>
	public static float globalSmoothDeltaTime
	{
		get { return Time.smoothDeltaTime; }
	}
}
