/*
 * Popup class whose Open method is empty, so calling it changes nothing.
 */
using UnityEngine;

public class UIPopupGuideMission : UIPopupBase
{
	public void Open()
	{
	}
}
