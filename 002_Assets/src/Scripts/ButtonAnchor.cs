/*
 * On Awake, anchors this object's UIAnchor to the parent of the UI root and enables it.
 */
using UnityEngine;

public class ButtonAnchor : MonoBehaviour {

	void Awake () {
		UIAnchor thisAnchor = GetComponent<UIAnchor>();
		thisAnchor.container = GameMain._uiRoot.parent.gameObject;
		thisAnchor.enabled = true;
	}
}
