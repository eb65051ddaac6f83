// Added to a fish-book (tujian) sprite after its spriteName is set; the project has no atlas data, so it only keeps the sprite and its name.
using UnityEngine;

public class TujianAtlasCtrl : MonoBehaviour {
	public UISprite sprite;
	public string spriteName;

	void Awake() {
		sprite = GetComponent<UISprite>();
		if (sprite != null) {
			spriteName = sprite.spriteName;
		}
	}
}
