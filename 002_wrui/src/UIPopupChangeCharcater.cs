using UnityEngine;

/// <summary>
/// The character popup: the player's character cards, choosing the run's first or relay character
/// (selectedState).
/// </summary>
public class UIPopupChangeCharcater : MonoBehaviour
{
	public SELECTED_STATE selectedState;

	public void Open()
	{
		gameObject.SetActive(true);
	}

	public void Open(SELECTED_STATE selectedState_p)
	{
		selectedState = selectedState_p;
		Open();
	}
}
