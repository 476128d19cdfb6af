using UnityEngine;

/// <summary>
/// The artifact popup: the player's relics.
/// </summary>
public class UIPopupChangeArtifact : MonoBehaviour
{
	public void Open()
	{
		gameObject.SetActive(true);
	}
}
