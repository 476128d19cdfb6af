using UnityEngine;

/// <summary>
/// The ride's level-up popup with its skills. OpenLevelUpPanel shows it for a ride.
/// </summary>
public class UIVehicleLevelUp : MonoBehaviour
{
	public string vehicleCode;

	public void OpenLevelUpPanel(string vehicleCode_p)
	{
		vehicleCode = vehicleCode_p;
		gameObject.SetActive(true);
	}
}
