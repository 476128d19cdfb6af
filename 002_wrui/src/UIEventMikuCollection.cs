using UnityEngine;

/// <summary>
/// The event popup's panel of the snow-party collection (EVT_MIKU_COLLECTION). There is no
/// renderer, so the panel keeps the event's data while it is shown.
/// </summary>
public class UIEventMikuCollection : MonoBehaviour
{
	public lormevex.MikuModCollectionInfo modInfo;

	public void Open(lormevex.MikuModCollectionInfo modInfo_p)
	{
		modInfo = modInfo_p;
		gameObject.SetActive(true);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}
