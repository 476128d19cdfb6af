using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The event popup's panel of an event shown by its picture (any event without a panel of its own).
/// There is no renderer, so the panel keeps the event's data while it is shown.
/// onDisplayCategoryTexts would set the event popup's title and text line; the event data holds no
/// title or text to give it.
/// </summary>
public class UIEventImageURL : MonoBehaviour
{
	public System.Action<string, string> onDisplayCategoryTexts;
	public Dictionary<string, string> eventData;

	public void OpenEvnet(Dictionary<string, string> eventData_p)
	{
		eventData = eventData_p;
		gameObject.SetActive(true);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}
