using UnityEngine;

/// <summary>
/// A slot showing one ride by its code and level. There is no renderer, so the slot keeps what it
/// was told to show.
/// </summary>
public class RidingPetSlot : MonoBehaviour
{
	public string vehicleCode;
	public int level;

	public void RefreshIcon(string vehicleCode_p, int level_p)
	{
		vehicleCode = vehicleCode_p;
		level = level_p;
	}
}
