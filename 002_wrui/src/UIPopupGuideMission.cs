using UnityEngine;
using epiq;
using epit.Unity.NGUI.Command;

/// <summary>
/// Opening does nothing, so this popup has no behaviour of its own.
/// </summary>
public class UIPopupGuideMission : UIPopupBase
{
	public void Open()
	{
	}
}
