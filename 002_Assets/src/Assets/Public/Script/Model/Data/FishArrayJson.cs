/*
 * Parses the star-formation JSON into fishsDic, keyed by each entry's level, with each value a
 * list of flattened five-column grids. init flattens each entry's rows into one array, then adds
 * shifted copies of it, chosen by a per-column tally, so one source grid can yield several
 * formations. Entries that share a level are merged into one list. fishsDic is never cleared, so a
 * second init call appends the same variants again.
 */
using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;

/**
 * 这里用作解析阵型-star
 */
public class FishArrayJson {
	
	
	public static Dictionary<int,List<int[]>> fishsDic = new Dictionary<int, List<int[]>>();
	
	public FishArrayJson()
	{
	}
	
	/**
	 * 判断两个数组是否不相等
	 */
	private static bool arraysDiffer(JSONNode a,JSONNode b)
	{
		// Only a's indices are compared, so items in b past a.Count are ignored; the result is
		// true at the first mismatch.
		for (int i = 0; i < a.Count; i++) {
			if(a[i]!=b[i])
			{
				return true;
			}
		}
		return false;
	}
	
	public static void init()
	{
		
		UnityEngine.Object json = Resources.Load("json/StarArray");
		JSONArray jsonArray = JSON.Parse(json.ToString()).AsArray;
		
		for (int i = 0; i < jsonArray.Count; i++) {
			
			List<int[]> secondLayer = new List<int[]>();
			JSONArray dataArray = jsonArray[i]["data"].AsArray;
			int diff = jsonArray[i]["level"].AsInt;
			
			// Rows are packed five cells wide, with cell z of row j at z+j*5; symbol has five
			// slots, so each row must hold at most five values.
			int[] origin = new int[dataArray.Count*5];
			int[] symbol = new int[5];
			int symbolVal1 = 0;// 横向 
			int symbolVal2 = 0;// 纵向
			bool isNeedRefreshRandom = false;
			for(int j=0;j<dataArray.Count;j++)
			{
				JSONArray rowDataArray = dataArray[j].AsArray;
				for(int z=0;z<rowDataArray.Count;z++)
				{
					origin[z+j*5] = rowDataArray[z].AsInt;
					// Each column tallies 6 per cell above 3 and 1 for any other cell; for
					// example, a two-row column holding 5 and 7 scores 12, and one holding 5 and 2
					// scores 7.
					if(rowDataArray[z].AsInt>3)
					{
						symbol[z]+=6;
					}else{
						symbol[z]+=1;
					}
				}
			}
			secondLayer.Add(origin);
			
			for(int m=0;m<symbol.Length;m++)
			{
				// A column counts when its tally is a nonzero multiple of 6: 12 qualifies and 7
				// does not, and so does a six-row column with no cell above 3 (tally 6). Columns 0
				// to 2 feed the left shifts and columns 3 and 4 the right shifts.
				if(symbol[m]>=6 && symbol[m]%6==0){
					if(m<=2)
					{
						symbolVal1++;;
					}else{
						symbolVal2++;;
					}
				}
				
			}
			
			
			
			//横行
			List<int> origin1 = new List<int>();
			origin1.AddRange(origin);
			
			// Each pass rotates the flat array left by one element and stores a copy, so a
			// symbolVal1 of 2 adds two variants, shifted by one cell and by two cells.
			for(int z=0;z<symbolVal1;z++)
			{
				int tmp = origin1[0];
				origin1.Add(tmp);
				origin1.RemoveAt(0);
				
				int[] arr = new int[origin1.Count];
				origin1.CopyTo(arr);
				secondLayer.Add(arr);
			}
			
			List<int> origin2 = new List<int>();
			origin2.AddRange(origin);
			// Rotates right instead: each pass moves the last element to the front, starting again
			// from the unshifted origin.
			for(int z=0;z<symbolVal2;z++)
			{
				int tmp = origin2[origin2.Count-1];
				origin2.Insert(0,tmp);
				origin2.RemoveAt(origin2.Count-1);
				
				int[] arr = new int[origin2.Count];
				origin2.CopyTo(arr);
				secondLayer.Add(arr);
			}

			if(fishsDic.ContainsKey(diff))
			{
				fishsDic[diff].AddRange(secondLayer);
			}else {
				fishsDic.Add(diff,secondLayer);
			}
			
		}
		
	}
}
