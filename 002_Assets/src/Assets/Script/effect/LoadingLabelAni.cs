/*
 * Starts each Animator under grid after a random delay of up to 0.3 s. reverse does the same but
 * plays "LoadingCircleReverse", and runs the logo alpha tween backwards in 0.4 s. Delays go
 * through _delayshowevent, whose handler starts one coroutine per invocation. labelAni reveals a
 * row of labels one per call.
 */
using UnityEngine;
using System.Collections;

public class LoadingLabelAni : MonoBehaviour {
	public UILabel[] labels;

	private int index;

    public GameObject grid;

    private Animator[] animators;

    public TweenAlpha logoAni;

    void Awake() {
        animators = grid.GetComponentsInChildren<Animator>();   
    }

    void Start() {
        for (int i = 0; i < animators.Length; i++)
        {
            float time = Random.Range(0, 0.3f);
            // A handler is added before every invocation and none are removed, so the k-th
            // invocation starts k coroutines for the same animator. reverse keeps adding to the
            // same list.
            _delayshowevent += delayPlayEvent;
            _delayshowevent(time, animators[i], false);
        }
    }


    public void reverse()
    {
        
        for (int i = 0; i < animators.Length; i++)
        {
            float time = Random.Range(0, 0.3f);
            _delayshowevent += delayPlayEvent;
            _delayshowevent(time, animators[i], true);
        }
        logoAni.delay = 0;
        logoAni.duration = 0.4f;
        logoAni.PlayReverse();
    }

    //监听事件
    event _delayshowDele _delayshowevent;

    //添加监听事件   
    private void delayPlayEvent(float time , Animator animator, bool reverse) {
        StartCoroutine(delayPlayShow(time, animator ,reverse));                 //启动协程
    }

    //开始协程
    private IEnumerator delayPlayShow(float time , Animator animator, bool reverse) {
        yield return new WaitForSeconds (time);                                 //休息一段时间
        
        // Enabling the Animator lets it run its default state. The reverse path then jumps
        // straight to the reverse clip.
        animator.enabled = true;
        if (reverse)
        {
            animator.Play("LoadingCircleReverse");
        }
    }

	private void labelAni(){
		// Shows one more label per call. Once the last label is visible, the next call hides all
		// of them and resets index to 0.
		if (labels[labels.Length - 1].enabled == true) {
			for (int i = 0; i < labels.Length; i++) {
				labels [i].enabled = false;
				index = 0;
			}
		} else {
			labels [index].enabled = true;
			index ++;
		}
	}

    //定义委托事件
    private delegate void _delayshowDele(float time, Animator animator, bool reverse);
}
