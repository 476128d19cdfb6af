using UnityEngine;

/// <summary>
/// The mystery box popup.
/// </summary>
public class UIPopupMysteryBox : MonoBehaviour
{
	public void OpenMysteryBoxNotice()
	{
		gameObject.SetActive(true);
	}
}
