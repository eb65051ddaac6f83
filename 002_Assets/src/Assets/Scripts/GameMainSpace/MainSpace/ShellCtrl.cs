// The reward shell (box) on the pass-level panel: show() brings it up.
using UnityEngine;

public class ShellCtrl : MonoBehaviour {

	public void show()
	{
		gameObject.SetActive(true);
		Collider c = GetComponent<Collider>();
		if(c != null)
		{
			c.enabled = true;
		}
	}
}
