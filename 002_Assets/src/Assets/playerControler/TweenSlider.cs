/*
 * Animates the sibling UISlider from 0 to 1, or from 1 to 0 when playback is set, then removes
 * this component.
 */
using UnityEngine;

/// <summary>
/// 血条滑动
/// </summary>
public class TweenSlider : MonoBehaviour {

    public bool playback;
    private UISlider _uiSlider;
    private float currentValue;
    public float speed = 5;
	void Start () {
        if (playback)
        {
            currentValue = 1;
        }else{
            currentValue = 0;
        }

        _uiSlider = GetComponent<UISlider>();
	}
	
	void Update () {
        // The value changes by speed per second, so the default of 5 takes 0.2 s.
        float change = Time.deltaTime * speed;
        if (playback)
        {
            currentValue -= change;
            // The value assigned on the last frame can pass the bound by up to one frame's step.
            _uiSlider.value = currentValue;
            if (currentValue <= 0)
            {
                Destroy(this);
            }
        }else{
            currentValue += change;
            _uiSlider.value = currentValue;
            if (currentValue >= 1)
            {
                Destroy(this);
            }
        }
	}
}
