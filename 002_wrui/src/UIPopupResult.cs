using UnityEngine;

/// <summary>
/// The run's result popup, as far as the popups shown over it call it: one that closes hands back
/// with CheckPopupStart, so that the result's next popup can start. The run and its result are not
/// in the build, so no popup waits here.
/// </summary>
public class UIPopupResult : MonoBehaviour
{
	public void CheckPopupStart()
	{
	}
}
