/*
 * Animates a bubble body. While unMove is set, it runs a squash-and-stretch pulse driven by
 * scaleStep. Otherwise it sets a horizontal sway position from the stored phase. Separately,
 * diveIntoWater starts a two-second shrink-and-fade tween on this object, which pauses while
 * GameMain.isPause is set. setShakeIntensely widens the pulse, and tweenMaxScale relaxes it back
 * each frame. The class reads BuffData.currentBuff and resets it during the dive.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using BFSWP8Goodies;

/// <summary>
/// 气泡动画
/// </summary>
public class BubbleAnimation : MonoBehaviour {
    public GameObject body;
    public float _scaleStep = 1.0f;
    public float _offsetXPhase = 0f;
    public Renderer _bubbleRender;

    private bool isPause;
    public float _diveStep = 1.0f;
    private float _bodyScaleX = 0.6f;
    private float _bodyScaleY = 0.6f;
    public bool unMove;

    public float maxScale = 0.6f;
    public float minScale = 0.55f;
    public float midFrame = 6f;

    private IList<string> list = new List<string> ();

    void Awake () {
		if (body == null) {
			body = this.gameObject;
		}
		// Seeds the cycle position from the current x scale, so the first pulse frame starts from
		// there.
		_scaleStep = body.transform.localScale.x;
	}
    
    void Update () {
        tweenDiveIntoWater();
        if (unMove)
        {
            // The phase advances 30 per second and wraps at 70, giving one sway cycle about every
            // 2.33 s.
            _offsetXPhase += Time.deltaTime * 30;
            _offsetXPhase %= 70;
            // scaleStep advances 30/(2*midFrame) per second, which is 2.5 cycles per second at
            // midFrame 6. Anything past 1 keeps only its fractional part.
            float temp = this.scaleStep + Time.deltaTime * 30 / (midFrame * 2);
            if (temp > 1)
            {
                this.scaleStep = temp - Mathf.Floor(temp);
            }
            else
            {
                this.scaleStep = temp;
            }

            tweenMaxScale();
        }
        else
        {
            float target = _offsetXPhase % 70;
            Vector3 temp = body.transform.localPosition;
            // This is a triangle wave. Phase 0 or 70 gives x = 5, and phase 35 gives x = -5.
            temp.x = -5 + ((10 * Mathf.Abs(target - 35)) / 35f);
            body.transform.localPosition = temp;
        }
	}

    //进水渐变
    private void tweenDiveIntoWater()
    {
        if (_diveStep < 1f && !GameMain.isPause)
        {
            float r = _diveStep;
            // A quintic in r gives 1 at r = 0 and about 1.014 at r = 1. The alpha below is clamped
            // to 0..1.
            float _temp = (((((-27.854f * r + 59.128f) * r - 43) * r + 15.268f) * r - 3.5278f) * r + 1);
            this.transform.localScale = new Vector3(_temp, _temp, 1f);
            UIPanel _unitPanel = this.GetComponent<UIPanel>();
            _unitPanel.alpha = Mathf.Clamp01(_temp);
            // The step advances 0.5 per second, so the tween takes 2 s.
            _diveStep += Time.deltaTime * 0.5f;
            // After 65% of the tween (1.3 s), any active buff is reset to "normal".
            if (!BuffData.currentBuff.Equals("normal") && _diveStep > 0.65f)
            {
                BuffData.currentBuff = "normal";
            }
            if (_diveStep > 1f)
            {
                _diveStep = 1f;
                _unitPanel.alpha = 1;
            }
        }
    }

    //最大缩放
    private void tweenMaxScale()
    {
        // Each bound moves a fraction deltaTime*0.5 of its remaining gap per frame toward its
        // resting value (1, 0.95 and 6). This undoes setShakeIntensely over time.
        maxScale += (1 - maxScale) * Time.deltaTime * 0.5f;
        minScale += (0.95f - minScale) * Time.deltaTime * 0.5f;
        midFrame += (6 - midFrame) * Time.deltaTime * 0.5f;
    }

    public void setShakeIntensely() {
        maxScale = 1.15f;
        minScale = 0.9f;
        midFrame = 4f;
    }

    public float scaleStep{
        get { return _scaleStep;}
        set {
            _scaleStep = value;
            // target drives x and target2 drives y. At scaleStep 0.5, x aims at maxScale and y at
            // minScale. At 0 or 1 the two are swapped, so one axis stretches while the other
            // squashes.
            float target = this.maxScale - ((this.maxScale - this.minScale) *  Mathf.Abs(_scaleStep - 0.5f)) / 0.5f;
            float target2 = this.minScale + ((this.maxScale - this.minScale) * Mathf.Abs(_scaleStep - 0.5f)) / 0.5f;
            Vector3 temp = this.body.transform.localScale;
            // Each set moves the scale only halfway toward the target, which smooths the motion.
            temp.x += (target - temp.x) * 0.5f;
            temp.y += (target2 - temp.y) * 0.5f;

            // In rush_state, the x scale is narrowed to 90%.
            if (BuffData.currentBuff.Equals("rush_state"))
            {
                body.transform.localScale = new Vector3(temp.x * 0.9f, temp.y, temp.z);
            }
            else{
                body.transform.localScale = temp;
            }
        }
    }

    public void diveIntoWater() {
        _diveStep = 0f;
    }
}
