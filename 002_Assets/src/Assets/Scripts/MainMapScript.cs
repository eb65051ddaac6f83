/*
 * Runs the main map scene. Start takes the user and player stage from the shared proxy, hooks the
 * camera shake to drag control and reports the end of loading one frame later. startGame and
 * startEndless flip inShip, and changeTopState tweens between the ship and level views and swaps
 * the Strength and MainButtons panels. The script also claims the login reward from the server,
 * shows map buttons by ship stage and fires the engine jet, shake and sound.
 */
using UnityEngine;
using System.Collections;
using System;
using SimpleJSON;

using PureMVC.Interfaces;
using System.Collections.Generic;

/// <summary>
/// jeting blocks a new jet while one is running, so calls within the 1.5 s window are ignored;
/// endJet then hides the object again.
/// </summary>
public class JetCtrl : MonoBehaviour
{

	public ParticleSystem[] particles;

	private bool jeting;

	public void jet()
	{
		if(!jeting)
		{
			jeting = true;
			gameObject.SetActive(jeting);
			foreach (ParticleSystem particle in particles) 
			{
				particle.Play();
			}
			StartCoroutine("endJet");
		}
	}

	IEnumerator endJet()
	{
		yield return new WaitForSeconds(1.5f);
		jeting = false;
		gameObject.SetActive(jeting);
	}
}
public class MainMapScript : MonoBehaviour , IPanel
{
	public MapButton[] mainButtons;

	private bool linkTujian;
	
	public JetCtrl jetCtrl;
	
	public CameraSnake cshake;
	
	public GameObject worm;

	private UISpriteAnimation wormAni;
	
	private string wormNormalState = "shachong_normal";
	
	private string wormRunState = "shachong_run";
	
	public GameObject[] logined;
	
	public GameObject[] loginReward;

	private User user;
	
	public ChooseLevelsScript cls;

	public Transform ship;

	public Transform levels;

	public UILabel topLabel;

	public Transform topArrow;

	private PlayerStage playerStage;
	
	public UILabel bubbleNumber;

	private int loginRewardIndex; //签到用的索引

	public GameObject effectTran;

	private GameObject newDiamonds;
	
	private Vector2 diamondsPlace = new Vector2(140f, 85f);//碎片点坐标

	private IList<string> list = new List<string>();

	/// <summary>
	/// Starts true, so the first startGame switches to the level view.
	/// </summary>
	private bool inShip = true;
	
	private float moveTime = 0.25f;
	
	void Awake()
	{
		topLabel.text = I18N.text(1219);
		
		this.loginRewardIndex = 0;
		GameObject effect = Resources.Load("effects/changjingguang", typeof(GameObject)) as GameObject;
		
		NGUITools.AddChild(cls.gameObject, effect);

	}

	void Start()
	{
		MainData mainData = (MainData) MainFacade.instance.RetrieveProxy("gamedata_proxy");
		this.user = mainData.user;
		this.bubbleNumber.text = this.user.user_id.ToString();
		
		this.playerStage = mainData.PlayerStage;
		
		cshake.eventShake = dragCtrl;
		StartCoroutine("loadingEnd");
	}
	
	/**
	 * 船都进化到多少阶段
	 */
	private void shipState()
	{
		// Stage 1 shows buttons 0–1, stage 2 shows 0–2 and stage 3 shows 0–3. Stage 0 switches to
		// the level view instead, and any other stage changes nothing.
		if(playerStage.stage == 1)
		{
			mainButtons[0].show();
			mainButtons[1].show();
		}
		else if(playerStage.stage == 2)
		{
			for (int i = 0; i <= 2; i++) 
			{
				mainButtons[i].show();
			}
		}
		else if(playerStage.stage == 3)
		{
			for (int i = 0; i <= 3; i++) 
			{
				mainButtons[i].show();

			}
		}
		else if(playerStage.stage == 0)
		{
			startGame();
		}
	}
	
	
	/// <summary>
	/// 领取登陆奖励.
	/// </summary>
	public void getLoginReward()
	{
		// The reward collider stays off while the request runs, so the reward cannot be pressed
		// twice; an error reply turns it back on.
		this.loginReward[this.loginRewardIndex].GetComponent<BoxCollider>().enabled = false;
		MainFacade.instance.SendNotification("connection_panel", true);	

		HttpResponse.sendByJava("userDatas/getActivityReward.html", callBackAcitivity, "userId=" + this.user.user_id);
	}

	void callBackAcitivity(string json)
	{
		MainFacade.instance.SendNotification("connection_panel", false);
		
		if(!json.Equals("error"))
		{
			GameObject LRIndex = this.loginReward[this.loginRewardIndex].transform.GetChild(0).gameObject;
			int oldDiamonds = user.diamonds;
			// The gain is measured against the rebuilt user: 120 diamonds before and 150 after
			// gives _getDiamonds 30 for the message.
			user = EncapsulateUser.encapsulation( JSON.Parse(json) );
			
			_getDiamonds = user.diamonds - oldDiamonds;
			
			diamondsComplete();
		}
		else
		{
			loginReward[this.loginRewardIndex].GetComponent<BoxCollider>().enabled = true;
		}
	}

	/// <summary>
	/// Set by callBackAcitivity just before diamondsComplete reads it for the message.
	/// </summary>
	private int _getDiamonds;
	/**
	*增加完碎片 发送item变化  刷新用户信息
	 */
	private void diamondsComplete()
	{
		loginReward[this.loginRewardIndex].SetActive(false);
		logined[this.loginRewardIndex].SetActive(true);
		Destroy(newDiamonds, 0.1f);

		MainFacade.instance.SendNotification("out_panel", I18N.text(1131) + " " + _getDiamonds + " " + I18N.text(1165));
		MainFacade.instance.SendNotification("consume");
	}
	
	private void diamondEnd()
	{
		logined[this.loginRewardIndex].SetActive(true);
		loginReward[this.loginRewardIndex].SetActive(false);
	}
	
	
	
	void dragCtrl(bool canDrag)
	{
		GetComponent<DragRecognizer>().enabled = canDrag;
	}
	
	IEnumerator loadingEnd()
	{
		Debug.Log("main map loading end");
		// Waiting until the end of the frame lets the first map frame render before loading_game
		// false is sent.
		yield return new WaitForEndOfFrame();

		MainFacade.instance.SendNotification("loading_game", false);
	}

	public void tujian()
	{
		linkTujian = true;
		MainFacade.instance.SendNotification("tujian_panel", true);
	}

	public void package()
	{
		object[] notice = new object[]{true};
		MainFacade.instance.SendNotification("prop_panel", notice);
	}

	public void startGame()
	{
		// Both start handlers only toggle the view, so calling startGame in the level view returns
		// to the ship.
		inShip = !inShip;
		
		changeTopState();
	}
	
	public void startEndless()
	{
		inShip = !inShip;
		changeTopState();
		
		cls.limit();
	}

	public void breed()
	{
		// Zeroing the key hides the new marker, because changeNew shows it only for values above
		// zero.
		PlayerPrefs.SetInt("breed", 0);
		mainButtons[2].changeNew("breed");
		MainFacade.instance.SendNotification("breeding", true);
	}

	public void gene()
	{
		PlayerPrefs.SetInt("gene", 0);
		mainButtons[3].changeNew("gene");
		MainFacade.instance.SendNotification("fishescodes_panel", true);
	}
	
	public void engine()
	{
		jetCtrl.jet();
		cshake.setSnakeCamera(1);
		NGUITools.PlaySound(Resources.Load("sounds/hongming", typeof(AudioClip)) as AudioClip, GameMain.soundVol);
	}
	
	private void changeTopState()
	{
		if(inShip)
		{
			Debug.Log("ship");
			topArrow.eulerAngles = new Vector3(0, 0, 90);
			topLabel.text = I18N.text(1219);
			// In ship view the ship sits at y 0 and the levels at 1100; in level view they sit at
			// -1100 and 0. Each move takes moveTime, 0.25 s.
			TweenPosition.Begin(ship.gameObject, moveTime, new Vector3(ship.localPosition.x, 0, 0));
			TweenPosition.Begin(levels.gameObject, moveTime, new Vector3(levels.localPosition.x, 1100, 0));
			// The level chooser stays transparent in ship view; toShowLevel restores its alpha
			// only after the tween time has passed.
			cls.GetComponent<UIPanel>().alpha = 0;
			UILayer.removePanel("Strength");
			UILayer.addPanel("prefabs/MainButtons");
		}
		else
		{
			Debug.Log("choose level");
			topLabel.text = I18N.text(1238);
			topArrow.eulerAngles = new Vector3(0, 0, -90);
			TweenPosition.Begin(ship.gameObject, moveTime, new Vector3(ship.localPosition.x, -1100, 0));
			TweenPosition.Begin(levels.gameObject, moveTime, new Vector3(levels.localPosition.x, 0, 0));
			Invoke("toShowLevel", moveTime);
			
			UILayer.addPanel("prefabs/Strength");
			UILayer.removePanel("MainButtons");
		}
	}

	private void toShowLevel()
	{
		cls.GetComponent<UIPanel>().alpha = 1;
		cls.toShowLevel();
	}
	void OnDrag(DragGesture gesture)
	{

	}
	
	public void receiveNotice(INotification notification)
	{
		switch (notification.Name)
		{
		case "tujian_loaded":
			if(!linkTujian)
			{
				MainFacade.instance.SendNotification("breeding", true);
			}
			break;
		case "tujian_click":
			mainButtons[0].changeNew("tujian");
			break;
		}
	}
	
	public IList<string> noticeList()
	{
		return list;
	}

}
