using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's main loop object. So far its frame time is read, and it opens the popup that a
/// server action names.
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
	/// The smoothed time of a frame, which moving things scale their steps by.
	/// </summary>
	public static float globalSmoothDeltaTime
	{
		get { return Time.smoothDeltaTime; }
	}

	/// <summary>
	/// Opens the popup that an in-app action names, with the action's event id and value (and, for
	/// an action popup, its options), as the server's P_PopupData and P_ActionPopup carry them.
	/// "eventinfo" opens the event popup on the event that eventId names (the default event when
	/// none); any other name is one of the shop's popups (PET, CHAR, RIDE, SHOPCARD,
	/// EVT_EVENT_PACKAGE, ...), and the shop opens on it. eventVal and options are the in-app
	/// event's own, which these popups do not read.
	/// </summary>
	public void SetActionPopup(string action, string eventId, string eventVal, Dictionary<string, string> options = null)
	{
		if (action == "eventinfo")
		{
			if (UIManager.GetInstance().popupEventInfo == null)
			{
				GameObject go = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_eventInfo", new Vector3(0, 0, 474f));
				UIManager.GetInstance().popupEventInfo = go.GetComponent<UIPopupEventInfo>();
				SceneManager.GetInstance().ChangeAtlasByLanuage(go);
			}
			UIManager.GetInstance().popupEventInfo.Open(string.IsNullOrEmpty(eventId) ? "DEFAULT" : eventId);
			return;
		}
		UIManager.GetInstance().GoShopFromRanking(action);
	}
}
