/*
 * Spawns a copy of the ripple template under the first child wherever a tap or swipe lands,
 * converting the screen pixels to local coordinates centred on the screen.
 */
using UnityEngine;

public class RippleScript : MonoBehaviour {
    public GameObject ripple;
	void Start () {
        // The template is scaled once by the FitScreen factors, so every later copy inherits that
        // scale.
        ripple.transform.localScale = new Vector3(ripple.transform.localScale.x * FitScreen.xPercent, ripple.transform.localScale.y * FitScreen.yPercent, 1.0f);
	}
    void OnTap(TapGesture gesture)
    {
        this.createRipple(gesture.Position);
    }
  
    void OnSwipe(SwipeGesture gesture) {
        
        this.createRipple(gesture.Position);
    }
    private void createRipple(Vector2 v2) {
        // The screen position is offset from the screen centre, and both axes are divided by
        // yPercent.
        Vector3 _position = new Vector3((v2.x - Screen.width / 2) / FitScreen.yPercent, (v2.y - Screen.height / 2) / FitScreen.yPercent, 0);
        GameObject g = NGUITools.AddChild(this.transform.GetChild(0).gameObject, ripple);
        g.transform.localPosition = _position;
        g.SetActive(true);
    }
}
