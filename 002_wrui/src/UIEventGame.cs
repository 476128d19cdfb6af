using UnityEngine;

/// <summary>
/// The event popup's panel of the event mode (EVT_MOD). There is no renderer, so the panel keeps
/// the event's data while it is shown.
/// </summary>
public class UIEventGame : MonoBehaviour
{
	public lormevex.PongkuModInfo modInfo;

	public void OpenEvent(lormevex.PongkuModInfo modInfo_p)
	{
		modInfo = modInfo_p;
		gameObject.SetActive(true);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}
