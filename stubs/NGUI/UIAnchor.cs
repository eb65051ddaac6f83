// Stand-in for NGUI's UIAnchor: keeps the object centred on its container.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public GameObject container;
	public bool runOnlyOnce = true;

	void Update()
	{
		if (container == null) return;
		transform.position = container.transform.position;
		if (runOnlyOnce) enabled = false;
	}
}
