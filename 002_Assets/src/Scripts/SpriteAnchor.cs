/*
 * On Awake, anchors this object's UISprite to the UI root object.
 */
using UnityEngine;

public class SpriteAnchor : MonoBehaviour {

	void Awake () {
		UISprite us = GetComponent<UISprite>();
		us.SetAnchor(GameMain._uiRoot.gameObject);
	}
}
