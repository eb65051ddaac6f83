/*
 * Runs two tab buttons that exclude each other: clicking one disables it and enables the other, so
 * the disabled button marks the current tab. Button 1 starts disabled.
 */
using UnityEngine;

public class RankButtonCheckBox : MonoBehaviour {

	public UIButton swfButton1;
	public UIButton swfButton2;

	void Awake () {
		UIEventListener listener1 = UIEventListener.Get(swfButton1.gameObject);
		// Assigning onClick replaces any handler already set on that listener.
		listener1.onClick = new UIEventListener.VoidDelegate(button1);
		UIEventListener listener2 = UIEventListener.Get(swfButton2.gameObject);
		listener2.onClick = new UIEventListener.VoidDelegate(button2);
		swfButton1.isEnabled = false;
	}

	private void button1(GameObject go){
		swfButton1.isEnabled = false;
		swfButton2.isEnabled = true;
	}

	private void button2(GameObject go){
		swfButton1.isEnabled = true;
		swfButton2.isEnabled = false;
	}
}
