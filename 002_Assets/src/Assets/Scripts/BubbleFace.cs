/*
 * Switches the bubble's face objects, keeping one shown at a time through currentFace and aniObj.
 * When isStart is set, Awake begins a wink loop: winkFace plays a random wink, and faceBack
 * restores currentFace and schedules the next wink 2 to 4 seconds later. changeFace cancels
 * pending winks and plays a chosen normal face, which also returns through faceBack and so
 * restarts the loop. Requesting face 4 at zero HP latches isDie, after which changes are ignored
 * and the face ends in the faceBom burst.
 */
using UnityEngine;

public class BubbleFace : MonoBehaviour {

		public GameObject[] winkFaces;
		public GameObject[] normalFaces;
		public GameObject faceBom;
		public GameObject faceRush;
		public GameObject body;

		public GameObject currentFace;
		GameObject aniObj;
		public bool isStart;
		// Use this for initialization
		void Awake () {
			currentFace = normalFaces[0];
        if (isStart)
        {
            startWink();
        }
		}


    public void startWink()
    {
        isDie = false;
        Invoke("winkFace", Random.Range(2, 5));
    }

    private bool isDie = false;
	public void cancelWink(){
        
		CancelInvoke("winkFace");
		CancelInvoke("faceBack");
	}

	//当前脸状态
	int currenIndex;

    /// <summary>
    /// 当在窗口界面的时候，鱼是会死掉的，所以这个时候需要取消吐血的恒定
    /// </summary>
    /// <param name="index"></param>
	public void changeFace(int index){
        // Face 4 with HP at or below zero latches isDie, so later calls do nothing and playfaceAni
        // schedules faceToBom instead of faceBack.
        if (isDie == false)
        {
            if (index == 4)
            {
                if (BuffData.HP <= 0)
                {
                    isDie = true;
                }
            }
            cancelWink();

            currenIndex = index;
            playfaceAni(false);
        }
	}
	void winkFace(){
			if(winkFaces.Length > 0){
				currenIndex = Random.Range(0,winkFaces.Length);
				playfaceAni(true);
			}
	}
	private bool isTrans = true;
	void faceBack(){
		aniObj.SetActive(false);
		currentFace.SetActive(true);
		Invoke ("winkFace", Random.Range(2,5));
	}
	void playfaceAni(bool isWinkAni){
		currentFace.SetActive(false);
		if(aniObj !=null){
			aniObj.SetActive(false);
		}
		if(isWinkAni){
			aniObj = winkFaces[currenIndex];
			NGUITools.PlaySound((Resources.Load("sounds/bubbleRandom"+(currenIndex+1).ToString()) as AudioClip)).volume = GameMain.soundVol;
		}else{
			// An index past normalFaces keeps the previous aniObj, and a null aniObj falls back to
			// the first normal face.
			if(currenIndex<normalFaces.Length){
				aniObj = normalFaces[currenIndex];
			}
		}
		if(aniObj == null){
			aniObj = normalFaces[0];				
		}
		UISpriteAnimation anim = aniObj.GetComponent<UISpriteAnimation>();
		aniObj.SetActive(true);
		anim.ResetToBeginning();
        if (isDie == false)
        {
            // The return delay is framesPerSecond/30 seconds, e.g. 30 fps returns after 1 s.
            Invoke("faceBack", anim.framesPerSecond / 30f);
        }
        else
        {
            Invoke("faceToBom", 1.6f);
        }
	}
		 public void faceToBom(){
			body.SetActive(false);
			aniObj.SetActive(false);
			faceBom.SetActive(true);
			Invoke ("unActiceBom",1f);
		}

		void unActiceBom(){
			faceBom.SetActive(false);
		}

		public void faceToRush(){
			if(aniObj != null)aniObj.SetActive(false);
			if(faceRush != null)faceRush.SetActive(true);
		}
		public void faceToNormal(){
            if (isDie == false)
            {
                if (aniObj != null) aniObj.SetActive(true);
                if (faceRush != null) faceRush.SetActive(false);
            }
		}
}
