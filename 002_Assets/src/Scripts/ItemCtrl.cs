/*
 * Sets up one item from its FishData. Start either downloads a face texture for id "head" or
 * derives type strings from _Style and sets sprites from them. fishTrack then places the item and
 * attaches motion by _MoveState. Items of type "r" also get a random face and a blink loop driven
 * by Invoke calls that alternate between toNormal and toWink. The parsed types are copied into the
 * child ItemView, which BotColliderCtrl reads on collision.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using MiniJSON;

public class ItemCtrl : MonoBehaviour {
	
	private float winkInterval = 0.4f;
	
	private TweenPosition fishMove;
	
	public FishData fishData;
	
	public Transform item;
	public GameObject effect;
	
	private UISprite faceMcb;
	private UISprite styleMcb;

	private string fishType;
	private string fishFaceType;
	private string itemType;

	public GameObject bubblePostion;
	
	private bool isWink = false;

	private static Dictionary<string, int> gs;
	
	void Start () {
		if(fishData != null)
		{
			if(fishData._Id.Equals("head"))
			{
				StartCoroutine("initHead");
			}
			else
			{
				initFish();
			}
			fishTrack();
		}
		// isWink is set only in initFish, so head items and items without fishData never blink.
		if(isWink)
		{
			randomWink();
		}
	}
	
	/// <summary>
	/// Coroutine that downloads the image at the URL held in _Style. On success it shows the image
	/// on the Face UITexture at 80 by 80; an error is only logged.
	/// </summary>
	private IEnumerator initHead()
	{
		string imgUrl = fishData._Style;
		Debug.Log("down Img : " + imgUrl);
		WWW www = new WWW(imgUrl);
		yield return www; 
		if (www.error != null)
			Debug.LogError(www.error);
		else {
			UITexture faceTexture = item.Find("Face").GetComponent<UITexture>();
			faceTexture.mainTexture = www.texture;
			faceTexture.width = 80;
			faceTexture.height = 80;
			
		}		
	}

	private void initFish()
	{
		ItemView itemView = item.GetComponent<ItemView>();
		// Example "f_f1_3": fishType is the text before the last underscore ("f_f1") and itemType
		// the text before the first ("f"). A style with no underscore makes Substring throw.
		fishType = fishData._Style.Substring(0, fishData._Style.LastIndexOf("_"));
		
		itemView.fishId = fishData._Id;
		itemType = fishData._Style.Substring(0, fishData._Style.IndexOf("_"));
		// i_i1 items are retyped as "k", which BotColliderCtrl leaves out of the new-player step
		// notification.
		if(fishType.Equals("i_i1")){
			itemType = "k";
		}
		itemView.itemType = itemType;
		itemView.fishType = fishType;
		faceMcb = itemView.face;
		styleMcb = itemView.style;
		if(itemType.Equals("r"))
		{
			// Type "r" takes one of the first two R_FACE_MF names as its face and turns on
			// blinking; every other type uses fishType as the face.
			fishFaceType = SymbolNameConstans.R_FACE_MF[UnityEngine.Random.Range(0, 2)];
			isWink = true;
		} else{
			fishFaceType = fishType;
		}
		initStyle();
	}
	
	private void initStyle(){
		Vector3 fish_face = Vector3.zero;
		Vector3 fish_style = Vector3.zero;
		string type = string.Empty;
		if(itemType.Equals("r"))
		{
			type = fishFaceType.Substring((fishFaceType.LastIndexOf("_") + 1));
		}
		switch(fishType)
		{
			case "f_f1":
				fish_face = SymbolNameConstans.F1_FACE;
				fish_style = SymbolNameConstans.F1_STYLE;
				break;
			case "i_i1" :
				fish_face = SymbolNameConstans.I1_FACE;
				fish_style = SymbolNameConstans.I1_STYLE;
				break;
			case "i_i3" :
				break;
			case "i_i4" :
				break;
			case "i_i5" :
				break;
			case "i_i6" :
				break;
			case "i_i7" :
				break;
			case "k_k1" :
				break;
			case "k_k2" :
				break;
		}
		
		// Every fishType, matched or not, ends in reStructFish.
		reStructFish();
	}



	private void reStructFish()
	{
		// The style sprite takes the full _Style name, except for i_i50 and i_i10, which keep the
		// sprite already set on the UISprite.
		if(!fishType.Equals("i_i50") && !fishType.Equals("i_i10") && styleMcb != null)
		{
			styleMcb.spriteName = fishData._Style;
			styleMcb.MakePixelPerfect();
		}
		if(faceMcb != null && faceMcb != null)
		{
			// The face sprite name is the face type plus one of the first three STAR_WINK
			// suffixes.
			faceMcb.spriteName = fishFaceType + SymbolNameConstans.STAR_WINK[UnityEngine.Random.Range(0, 3)];
			faceMcb.MakePixelPerfect();
		}
	}
	
	private void fishTrack()
	{
		if(fishData != null)
		{
			// Starts at (_StartX, _StartY); the circle case then moves the root onto the anchor.
			transform.localPosition = new Vector3(fishData._StartX, fishData._StartY, 0);
			if(gameObject.name.Equals("stone"))
			{
				Debug.Log("123");
			}

			if(!fishData.isFlow)
			{
				gameObject.AddComponent<SingleFishBg>();
			}
			
			switch (fishData._MoveState) {
			// line, circle and straight all read _Anthors[0], so they need at least one anchor.
			case "line":
				LineMove lm = gameObject.AddComponent<LineMove>();
				lm.speedInPixel = fishData._Speed;
				lm.start = new Vector2(fishData._StartX, fishData._StartY);
				lm.end = new Vector2(fishData._Anthors[0].x, fishData._Anthors[0].y);
				break;
			case "circle":
				// The root sits on the first anchor as a pivot and item is offset by start minus
				// anchor, so rotating the root swings the item around the anchor. For example,
				// start (100,0) and anchor (0,0) give a radius of 100.
				transform.localPosition = new Vector3(fishData._Anthors[0].x, fishData._Anthors[0].y, 0);				
				item.localPosition = new Vector3(fishData._StartX - fishData._Anthors[0].x , fishData._StartY - fishData._Anthors[0].y, 0);	
				if(effect != null){
					effect.transform.localPosition = item.localPosition;
				}
				float dir = fishData._Speed > 0? 1f: -1f;
				// RotateBy counts z in full turns, so each loop is one revolution lasting
				// 360/|_Speed| seconds, for example 4 seconds at speed 90. The sign of _Speed sets
				// the direction.
				iTween.RotateBy(gameObject, iTween.Hash("z", dir, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.loop,"time", (360 / Mathf.Abs(fishData._Speed))));
				break;
			case "straight":
				// Direction is the vector from the start point to the first anchor.
				Vector2 tempTo = new Vector2(fishData._Anthors[0].x - fishData._StartX, fishData._Anthors[0].y - fishData._StartY);
				StraightMove sm = gameObject.AddComponent<StraightMove>();
				sm.speedInPixel = fishData._Speed;
				sm.direction = tempTo;
				break;
			case "suck":
				// suckAction runs now and then every 0.1 seconds.
				InvokeRepeating("suckAction", 0, 0.1f);
				break;
			case "static":
				
				// One in ten static "r" items enables its Animator, after 1.2 seconds in limit
				// mode or 2 seconds otherwise.
				if(itemType.Equals("r") && UnityEngine.Random.Range(0, 10) == 0){
					if(GameData.gameModelLimit)
					{
						Invoke("playShake", 1.2f);
					} else {
						Invoke("playShake", 2f);
					}
				}
			break;
			}
		}
	}
	
	private void playShake()
	{
		gameObject.GetComponent<Animator>().enabled = true;
	}
	
	/// <summary>
	/// Measures the distance in screen space. Within 720 pixels it starts a linear iTween move to
	/// the bubble's world position, and because this repeats every 0.1 seconds, a new move is
	/// issued on each tick while in range.
	/// </summary>
	private void suckAction()
	{
	
		Vector3 itemScreenPoint = GameMain.currentCamera.WorldToScreenPoint(transform.position);
		Vector3 bubbleScreenPostion = GameMain.currentCamera.WorldToScreenPoint(bubblePostion.transform.position);
		float distance = Vector3.Distance(itemScreenPoint, bubbleScreenPostion);
		if(distance < 720){
			iTween.MoveTo(gameObject, iTween.Hash("position",bubblePostion.transform.position,
			                                      "easeType",iTween.EaseType.linear,"speed",3f, "time", 0.09f));
		}
	}

	/// <summary>
	/// Reverses fishMove and restarts it. If the old start x lies strictly between -358 and 358,
	/// the new target is the opposite edge 200 higher: x 360 when the first anchor's x is -360,
	/// else -360. Example: from (0,50) with anchor x -360 gives a new target of (360,250).
	/// </summary>
	public void onPositionFinished(){
		Vector3 from;
		if(fishMove.from.x < 358 && fishMove.from.x > -358)
		{
			if(fishData._Anthors[0].x == -360)
			{
				from = new Vector3(360, fishMove.from.y + 200, 0);
			} else {
				from = new Vector3(-360, fishMove.from.y + 200, 0);
			}
		} else {
			from = fishMove.from;
		}
		fishMove.from = fishMove.to;
		fishMove.to = from;
		fishMove.ResetToBeginning();
		fishMove.enabled = true;
	}
	
	/// <summary>
	/// Starts the blink loop: toNormal runs after 0, 1 or 2 seconds.
	/// </summary>
	private void randomWink()
	{
		Invoke("toNormal", UnityEngine.Random.Range(0, 3));
	}

	/// <summary>
	/// Shows a random STAR_WINK face, then schedules toNormal after 0 to 2 seconds.
	/// </summary>
	private void toWink()
	{
		
		faceMcb.spriteName = fishFaceType + SymbolNameConstans.STAR_WINK[UnityEngine.Random.Range(0, 3)];
		Invoke("toNormal", UnityEngine.Random.Range(0, 3));
	}

	/// <summary>
	/// Clears the face sprite for 0.1 seconds before toWink runs again, so the two methods keep
	/// scheduling each other.
	/// </summary>
	private void toNormal()
	{
		faceMcb.spriteName = string.Empty;
		Invoke("toWink", 0.1f);
	}
		
	/// <summary>
	/// Destroys the object passed in, not this one.
	/// </summary>
	public void flyEnd(GameObject go)
	{
		Destroy(go);
	}
}
