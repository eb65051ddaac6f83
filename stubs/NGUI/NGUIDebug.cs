// Stand-in for NGUI's NGUIDebug: on-screen debug log, here forwarded to Debug.Log.
using UnityEngine;

public class NGUIDebug : MonoBehaviour
{
	public static void Log(params object[] objs)
	{
		string s = "";
		for (int i = 0; i < objs.Length; ++i) s += (i == 0 ? "" : ", ") + (objs[i] != null ? objs[i].ToString() : "null");
		Debug.Log(s);
	}
}
