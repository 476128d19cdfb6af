using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The event popup's panel of the award event (EVT_WR_AWARD). There is no renderer, so the panel
/// keeps the event's data while it is shown. onDisplayCategoryTexts would set the event popup's
/// title and text line; the event data holds no title or text to give it.
/// </summary>
public class UIEventAward : MonoBehaviour
{
	public System.Action<string, string> onDisplayCategoryTexts;
	public Dictionary<string, string> eventData;

	public void OpenEvent(Dictionary<string, string> eventData_p)
	{
		eventData = eventData_p;
		gameObject.SetActive(true);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}
