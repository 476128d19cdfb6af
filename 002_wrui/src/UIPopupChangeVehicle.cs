using UnityEngine;

/// <summary>
/// The ride popup: the rides to buy and choose (uiVehicleList), with the evolution popup of a ride.
/// </summary>
public class UIPopupChangeVehicle : MonoBehaviour
{
	public UIPopupEvolution popupEvolution;
	public UIVehicleList uiVehicleList;

	public void Open()
	{
		gameObject.SetActive(true);
		uiVehicleList.RefreshSelectVehicle();
	}
}
