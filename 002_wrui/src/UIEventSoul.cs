using UnityEngine;

/// <summary>
/// The event popup's panel of the soul mode (EVT_SOUL_MOD). There is no renderer, so the panel
/// keeps the event's data while it is shown.
/// </summary>
public class UIEventSoul : MonoBehaviour
{
	public lormevex.SoulModInfo modInfo;

	public void Open(lormevex.SoulModInfo modInfo_p)
	{
		modInfo = modInfo_p;
		gameObject.SetActive(true);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}
