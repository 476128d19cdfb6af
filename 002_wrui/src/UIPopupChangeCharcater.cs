using UnityEngine;

/// <summary>
/// The character popup: the player's character cards.
/// </summary>
public class UIPopupChangeCharcater : MonoBehaviour
{
	public void Open()
	{
		gameObject.SetActive(true);
	}
}
