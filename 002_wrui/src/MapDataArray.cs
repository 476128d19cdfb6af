/*
 * Holds parsed map data lists, and the constructor leaves each one empty, not null, so callers can
 * add to them at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapDataArray
{
	public List<int[]> curvedMapDatas;
	public List<int[]> curvedFootHoldDatas;
	public List<float> mapSpeedDatas;
	public List<int[]> mapItemDatas;
	public List<List<int []>> mapMultiHurdleDatas;
	public MapDataArray ()
	{
		curvedMapDatas = new List<int[]>();
		curvedFootHoldDatas = new List<int[]>();
		mapSpeedDatas = new List<float>();
		mapItemDatas = new List<int[]>();
		mapMultiHurdleDatas = new List<List<int []>>();
	}
}
