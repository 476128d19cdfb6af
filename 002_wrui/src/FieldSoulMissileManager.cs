using System.Collections.Generic;

/// <summary>
/// The soul missiles on the field: each frame of the run they move, and the one being moved may ask
/// to be taken off.
/// </summary>
public class FieldSoulMissileManager
{
	public List<SoulMissile> missileList = new List<SoulMissile>();
	int searchingIndex;

	public void MoveAndUpdate(float nowDistance_p)
	{
		for (searchingIndex = 0; searchingIndex < missileList.Count; ++searchingIndex)
		{
			missileList[searchingIndex].MoveAndUpdate(nowDistance_p, this);
		}
	}

	public void RemoveNowSearchingObject()
	{
		SoulMissile missile = missileList[searchingIndex];
		missileList.RemoveAt(searchingIndex--);
		missile.gameObject.SetActive(false);
	}
}
