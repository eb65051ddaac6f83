/*
 * Grows the transform by speed per second until its x scale reaches toScale, then fires
 * startReverse. After a hold, it shrinks to fromScale, fires endReverse and removes itself. Both
 * delegates must be assigned before the bounds are reached.
 */
using UnityEngine;

/// <summary>
/// 从缩小到扩大
/// </summary>
public class ScaleCtrl : MonoBehaviour {

    public delegate void ScaleDele();

    public ScaleDele startReverse;
    public ScaleDele endReverse;

    public float runTime = 0;
    private bool reverse;
    public float speed = 5;
    public float toScale = 1;
    public float fromScale = .7f;
    public float stayTime = 0.5f;

    public Transform _transform;
    void Start()
    {
        if (_transform == null)
        {
            _transform = this.transform;
        }
    }

	void Update () {
        // All three axes change by the same step, but only x is compared against the bounds.
        float temp = Time.deltaTime * speed;
        if (!reverse)
        {
            _transform.localScale += new Vector3(temp, temp, temp);
            if (_transform.localScale.x >= toScale)
            {
                // The scale snaps exactly to the bound so any overshoot from the last step is
                // removed.
                _transform.localScale = new Vector3(toScale, toScale, toScale);
                reverse = true;
                startReverse();
        
            }
        }
        else
        {
            if (runTime < stayTime)
            {
                // The hold counts deltaTime*speed, so a stayTime of 0.5 at speed 5 lasts 0.1 s.
                runTime += Time.deltaTime * speed;
            }
            else
            {
                _transform.localScale -= new Vector3(temp, temp, temp);
                if (_transform.localScale.x <= fromScale)
                {
                    _transform.localScale = new Vector3(fromScale, fromScale, fromScale);
                    endReverse();
                    Destroy(this);
                }
            }
        }
	}
}
