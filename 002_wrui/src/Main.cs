using UnityEngine;

/// <summary>
/// The game's main loop object. So far its frame time is read, and it routes a screen's action to
/// the popup the action names.
/// </summary>
public class Main : MonoBehaviour
{
	static Main instance;

	public static Main GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Goes to where the action names: the shop, opened on the sub-screen of that name ("CHAR", "PET",
	/// "RIDE", "EVOLUTION", ...). The shop's sub-screens take no options.
	/// </summary>
	public void SetActionPopup(string action, string option1, string option2, string option3)
	{
		UIManager.GetInstance().GoShopFromRanking(action);
	}

	/// <summary>
	/// The smoothed time of a frame, which moving things scale their steps by.
	/// </summary>
	public static float globalSmoothDeltaTime
	{
		get { return Time.smoothDeltaTime; }
	}
}
