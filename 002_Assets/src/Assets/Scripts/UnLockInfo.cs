/*
 * Shows the unlock view for a level. setInfo reveals the buttons after 0.5 s, and addFish checks
 * each lock slot, whose name the level panel set to a fish style, against the user's items. Owned
 * fish replace their lock button with a scaled fish sprite and are counted. Two seconds later
 * effectStart plays a sound, turns on the effects and hides the locks of the owned slots. openFish
 * sends tujian_info with the Tujian index, parsed from the pressed object's name, and whether the
 * user owns that fish.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnLockInfo : MonoBehaviour 
{
	public UILabel num;

	public UILabel unLockNum;
	
	public GameObject btnTween;
	
	public UIButton payUnlockBtn;
	
	public UIButton normalUnlockBtn;

	public GameObject[] locksBtn;
	
	public GameObject[] locks;
	
	public GameObject[] selectLocks;
	
	/// <summary>
	/// 鱼啊
	/// </summary>
	public GameObject[] unLockFish;
	
	public GameObject[] effect;

	public MainData mainData;

	private int unlock;

	public TweenPosition tp;

	private delegate void unlockEffect(int index);
	
	private event unlockEffect unlockEvent;
	
	private AudioClip openLevel;

	void Awake()
	{
		openLevel = Resources.Load("sounds/openlevel", typeof(AudioClip)) as AudioClip;
	}

	/// <summary>
	/// 设置详情.
	/// </summary>
	public void setInfo()
	{
		Invoke("Appear", 0.5f);
		addFish();
	}
	
	/// <summary>
	/// 添加开启面板上的鱼和一系列显示
	/// </summary>
	void addFish()
	{
		this.gameObject.SetActive(true);
		
		
		for (int i = 0; i < locks.Length; i++)
		{
			if(mainData.userItemsDic.ContainsKey(locks[i].name))
			{	
				locksBtn[i].SetActive(false);
				locks[i].GetComponent<Animator>().enabled = true;
				
				unlockIndex.Add(i);
				UISprite fish = unLockFish[i].GetComponent<UISprite>();
				fish.spriteName = mainData.userItemsDic[locks[i].name].item_style;
	            fish.gameObject.AddComponent<TujianAtlasCtrl>();
				fish.MakePixelPerfect();

				unLockFish[i].transform.localScale *= 0.75f;
				unLockFish[i].SetActive(true);
				unlock += 1;
			}
		}
		// The owned count must reach exactly 3 to hide the paid button; with two fish owned it
		// stays visible.
		if(unlock == 3)
		{
			payUnlockBtn.gameObject.SetActive(false);
		}

		this.tp.ResetToBeginning();
		this.tp.Play();
		
		Invoke("effectStart", 2f);
	}

	private List<int> unlockIndex = new List<int>();
	
	void effectStart()
	{
		NGUITools.PlaySound(openLevel, GameMain.soundVol);
		for (int i = 0; i < unlockIndex.Count; i++)
		{
			effect[unlockIndex[i]].SetActive(true);
			locks[unlockIndex[i]].SetActive(false);
		}
	}
	
	void openFish(GameObject go)
	{
		int index = int.Parse(go.name);
		object[] notice = new object[3];
		notice[0] = true;
		notice[1] = index;

		if(mainData.userItemsDic.ContainsKey( LevelArrayJson.allTujian[index].style ))
		{
			notice[2] = true;
		}
		else
		{
			notice[2] = false;
		}

		MainFacade.instance.SendNotification("tujian_info", notice);
	}

	void Appear()
	{
		btnTween.SetActive(true);
	}

}
