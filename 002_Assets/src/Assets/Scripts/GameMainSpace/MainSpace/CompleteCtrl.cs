// Evaluation stars on the pass-level panel: showStar(i) shows the i-th star (from 0).
using UnityEngine;

public class CompleteCtrl : MonoBehaviour {
	public GameObject[] stars;

	public void showStar(int index)
	{
		if(stars != null && index >= 0 && index < stars.Length)
		{
			stars[index].SetActive(true);
		}
	}
}
