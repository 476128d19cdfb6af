using UnityEngine;

/// <summary>
/// The event popup's panel of the snow-party mode (EVT_MIKU_MOD). There is no renderer, so the
/// panel keeps the event's data while it is shown.
/// </summary>
public class UIEventMiku : MonoBehaviour
{
	public lormevex.MikuModInfo modInfo;

	public void Open(lormevex.MikuModInfo modInfo_p)
	{
		modInfo = modInfo_p;
		gameObject.SetActive(true);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}
