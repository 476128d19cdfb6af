using System.Collections.Generic;

/// <summary>
/// The tornados on the field: each frame of the run they move for the distance run, and the one
/// being moved may ask to be taken off.
/// </summary>
public class FieldTornadoManager
{
	public List<Tornado> tornadoList = new List<Tornado>();
	int searchingIndex;

	public void MoveAndUpdate(float nowDistance_p)
	{
		for (searchingIndex = 0; searchingIndex < tornadoList.Count; ++searchingIndex)
		{
			tornadoList[searchingIndex].MoveAndUpdate(nowDistance_p, this);
		}
	}

	public void RemoveNowSearchingObject()
	{
		Tornado tornado = tornadoList[searchingIndex];
		tornadoList.RemoveAt(searchingIndex--);
		tornado.gameObject.SetActive(false);
	}
}
