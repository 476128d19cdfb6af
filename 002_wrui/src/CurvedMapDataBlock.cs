/*
 * Turns the inherited groundStr and hurdleStr text into lists of integer pairs. Ground entries are
 * comma-separated, and each splits on '*' into a ground pair and an optional foothold pair, each
 * written as "a_b". Hurdle text splits on '@' into groups, and each group is a comma list of
 * pairs.
 */
using UnityEngine;
using System.Collections.Generic;

public class CurvedMapDataBlock: MapDataBlock
{
	public CurvedMapDataBlock (string dataStr) : base (dataStr)
	{
	}
	public List<int []> getGroundArray(){
		List<int []> dataList = new List<int[]>();
		string[] datas = groundStr.Split (',');
		for (int i = 0; i < datas.Length; i++) {
			string[] subDatas = datas[i].Split ('*');
			string[] numbers = subDatas[0].Split ('_');
			int[] values = new int[2];
			// TryParse writes 0 on failure, so "5_x" and a bare "5" both give {5, 0}.
			int.TryParse(numbers[0],out values[0]);
			if(numbers.Length>1){
				int.TryParse(numbers[1],out values[1]);
			}
			dataList.Add(values);
		}
		return dataList;
	}
	
	public List<int []> getFootHoldArray(){
		List<int []> dataList = new List<int[]>();
		string[] datas = groundStr.Split (',');
		for (int i = 0; i < datas.Length; i++) {
			// "3_4*7_9" yields {7, 9}, while "3_4" or "3_4*7" falls back to {0, -1000}.
			string[] subDatas = datas[i].Split ('*');
			int[] values = new int[2];
			if(subDatas.Length>1){
				string[] numbers = subDatas[1].Split ('_');
				if(numbers.Length > 1){
					int.TryParse(numbers[0],out values[0]);
					int.TryParse(numbers[1],out values[1]);
				}else{
					values[0] = 0;
					values[1] = -1000;
				}
			}else{
				values[0] = 0;
				values[1] = -1000;
			}
			dataList.Add(values);
		}
		return dataList;
	}
		
	public List<List<int []>> gethurdleArray(){
		List<List< int []>> hdList = new List<List <int []>>();
		// Each '@' group becomes its own inner list, so "1_2,3_4@5_6" gives two lists.
		string[] datas = hurdleStr.Split ('@');
		for (int i = 0; i < datas.Length; i++) {
			string[] subdatas = datas[i].Split (',');
			List <int[]> hd = new List<int []>();
			for(int j=0; j<subdatas.Length; j++){
				string[] numbers = subdatas[j].Split ('_');
				int[] values = new int[2];
				int.TryParse(numbers[0],out values[0]);
				if(numbers.Length>1){
					int.TryParse(numbers[1],out values[1]);
				}
				hd.Add(values);
			}
			hdList.Add(hd);
		}
		return hdList;
	}
}
