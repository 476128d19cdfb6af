// Stand-in for NGUI's UIEventListener: the game hangs delegates on an object with Get(go).onClick;
// when the host sends the object OnClick (go.SendMessage("OnClick")), the delegate is called with
// the object. A button that is not isEnabled takes no click.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	/// <summary>The object's listener, added when it has none.</summary>
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}

	void OnClick()
	{
		if (onClick != null && UIButton.TakesClicks(gameObject)) onClick(gameObject);
	}
}
