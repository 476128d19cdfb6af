using UnityEngine;

/// <summary>
/// The ride popup: the rides to buy and choose, with the evolution popup of a ride.
/// </summary>
public class UIPopupChangeVehicle : MonoBehaviour
{
	public UIPopupEvolution popupEvolution;

	public void Open()
	{
		gameObject.SetActive(true);
	}
}

/// <summary>
/// The offer to evolve a ride (the first commit's UIPopupEvolution.cs, which a later change brings
/// in, holds the whole popup): Open shows it for the ride.
/// </summary>
public class UIPopupEvolution : MonoBehaviour
{
	public string vehicleCode = string.Empty;

	public void Open(string vehicleCode_p)
	{
		if (string.IsNullOrEmpty(vehicleCode_p))
		{
			return;
		}

		vehicleCode = vehicleCode_p;
		gameObject.SetActive(true);
	}
}
