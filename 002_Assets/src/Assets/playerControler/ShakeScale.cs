/*
 * Pops the object in from a scale of 0.001. If there is no TweenScale, it adds one that grows to 1
 * in 0.2 s. Otherwise it keeps the existing tween and switches it to BounceIn.
 */
using UnityEngine;

public class ShakeScale : MonoBehaviour {

    public bool doChange;

    void Awake() {
        transform.localScale = new Vector3(0.001f , 0.001f, 0.001f);
        TweenScale ts = GetComponent<TweenScale>();
        if (ts == null)
        {
            ts = gameObject.AddComponent<TweenScale>();
            ts.from = transform.localScale;
            ts.to = Vector3.one;
            ts.duration = 0.2f;
        }else{
            ts.method = UITweener.Method.BounceIn;
        }
        // doChange lengthens the tween to 1 s and adds a random delay of 0.5–1 s.
        if (doChange)
        {
            ts.duration = 1f;
            ts.delay = Random.Range(0.5f, 1.0f);
        }
        ts.enabled = true;

    }
}
