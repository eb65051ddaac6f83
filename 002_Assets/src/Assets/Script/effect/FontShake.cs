/*
 * Pulses the scale of a score label over one second, then snaps it to 1 and removes this
 * component.
 */
using UnityEngine;

/// <summary>
/// 泡泡分数震动
/// </summary>
public class FontShake : MonoBehaviour {
    float time = 1f;
    float currentTime;

	void Update () {
        currentTime += Time.deltaTime;
        // At 1 per second, the label grows for 0–0.3 s, shrinks for 0.3–0.6 s, grows for 0.6–0.8 s
        // and shrinks after that, for a net change of about zero.
        if ((currentTime > 0.6f && currentTime < 0.8f))
        {
            transform.localScale += Vector3.one * Time.deltaTime * 1f;
            
        }
        else if (currentTime >= 0.3f && currentTime <= 0.6f)
        {
            transform.localScale -= Vector3.one * Time.deltaTime * 1f;
        }
        else if (currentTime > 0.8f)
        {
            transform.localScale -= Vector3.one * Time.deltaTime * 1f;
        }
        else
        {
            transform.localScale += Vector3.one * Time.deltaTime * 1f;
            
        }
        if (currentTime > 1f)
        {
            transform.localScale = Vector3.one;
            Destroy(this);
        }
    }
}
