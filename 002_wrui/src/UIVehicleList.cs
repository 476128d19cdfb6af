using UnityEngine;

/// <summary>
/// The list of rides in the ride popup and in the stage setting. RefreshSelectVehicle marks the ride
/// chosen for runs with its evolution level, as the player's data now holds them.
/// </summary>
public class UIVehicleList : MonoBehaviour
{
	public string selectVehicle;
	public int selectVehicleEvolution;

	public void RefreshSelectVehicle()
	{
		selectVehicle = PlayerInfo.GetInstance().vehicle;
		selectVehicleEvolution = PlayerInfo.GetInstance().GetEvolutionVehicleLevel(selectVehicle);
	}
}
