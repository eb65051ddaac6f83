// Lays the last itemsCount children of its object out in a row centred on it (old children may still await destruction).
using UnityEngine;

public class GridPositionCtrl : MonoBehaviour
{
	public int itemsCount;
	public float cellWidth = 100;

	public void execute()
	{
		int count = itemsCount < transform.childCount ? itemsCount : transform.childCount;
		int first = transform.childCount - count;
		for(int i = 0; i < count; i++)
		{
			Transform t = transform.GetChild(first + i);
			float x = (i - (count - 1) / 2f) * cellWidth;
			t.localPosition = new Vector3(x, t.localPosition.y, t.localPosition.z);
		}
	}
}
