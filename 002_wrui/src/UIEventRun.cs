using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The event popup's panel of the run event (EVT_RUN_DISTANCE), also used for the new or returning
/// user's event (EVT_NEW_OR_RET_USER). There is no renderer, so the panel keeps the event's code
/// and data while it is shown. onDisplayCategoryTexts would set the event popup's title and text
/// line; the event data holds no title or text to give it.
/// </summary>
public class UIEventRun : MonoBehaviour
{
	public System.Action<string, string> onDisplayCategoryTexts;
	public string eventCode;
	public Dictionary<string, string> eventData;

	public void OpenEvent(string eventCode_p, Dictionary<string, string> eventData_p)
	{
		eventCode = eventCode_p;
		eventData = eventData_p;
		gameObject.SetActive(true);
	}

	public void OpenNewUserEvent(string eventCode_p, Dictionary<string, string> eventData_p)
	{
		OpenEvent(eventCode_p, eventData_p);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}
