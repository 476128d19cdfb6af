using UnityEngine;

/// <summary>
/// The event popup's panel of the holiday events (EVT_HAPPY_*). There is no renderer, so the panel
/// keeps the event's data while it is shown.
/// </summary>
public class UIEventChristmas : MonoBehaviour
{
	public lormevex.ChristmasModInfo modInfo;

	public void Open(lormevex.ChristmasModInfo modInfo_p)
	{
		modInfo = modInfo_p;
		gameObject.SetActive(true);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}
