using UnityEngine;

public class PassLevelCtrl : MonoBehaviour {
	public bool run;
	public UISlider _slider;
	public float initValue;
	public float speed = 5;
	// Use this for initialization
	void Start () {
		initValue = _slider.value;
	}
	
	// Update is called once per frame
	void Update () {
		if(run)
		{
			// Drains the slider at speed per second. When it empties, it notifies only if it
			// started between 0.9 and just below 1, then removes itself.
			_slider.value -= this.speed *  Time.deltaTime;
			if(_slider.value <= 0)
			{
				if(initValue >= 0.9f && initValue < 1)
				{
					MainFacade.instance.SendNotification("passlevel_eva",0);
				}
				Destroy(this);
			}
		}
	}
}
