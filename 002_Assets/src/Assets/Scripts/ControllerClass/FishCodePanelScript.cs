/*
 * Lists the user's remaining fish codes three per page. Start fetches them into itemList, and
 * getItems rebuilds the current page by cloning the grid template and filling one FishInfo per
 * code from the allTujian entry that the code's style indexes. pageUp and pageDown move
 * pageCtrlScript's page and rebuild only when checkCurrentPage accepts it, and copy passes a code
 * to the SDK's copy call.
 */
using UnityEngine;
using System.Collections.Generic;

using com.almetor.core;
using com.almetor.game;
using com.almetor.game.http;

using LitJson;
using SimpleJSON;

public class FishCodePanelScript : MonoBehaviour
{
	User user;
	public GameObject cloneFish;
	public GameObject grid;
	public GameObject haveNotCode;

	List<JSONNode> itemList = new List<JSONNode>();

	PageCtrlScript pageCtrlScript;

	public GameObject up;
	public GameObject down;

	GameObject currentGrid;
	void Awake()
	{
		user = (MainFacade.instance.RetrieveProxy("gamedata_proxy") as MainData).user;
		// Paging state lives in this PageCtrlScript; its getLength and getIndex decide how many
		// itemList entries each page shows and which ones.
		pageCtrlScript = MonoBehaviorFactory.getInstance<PageCtrlScript>(gameObject);
		pageCtrlScript.onePageCount = 3;
		pageCtrlScript.prevPage = up;
		pageCtrlScript.nextPage = down;
	}

    //fish_code相关
    void Start()
	{
		HttpResponse.sendByJava("fishes/surplus_fishes_code.html", callBack,
		                        "userId=" + user.user_id);
	}
	void callBack(string json)
	{
		// On failure the panel reports the break and closes itself.
		if(json.Equals("error"))
		{
			MainFacade.instance.SendNotification("connection_break");
			MainFacade.instance.SendNotification("fishescodes_panel", false);
			return;
		}
		JSONNode node = JSON.Parse(json);
		JSONNode fishCodeArray = node.AsArray;
		// An empty array only shows the no-code notice; getItems still runs and builds an empty
		// page.
		if(fishCodeArray.Count <= 0)
		{
			haveNotCode.SetActive(true);
		}
		else
		{
			haveNotCode.SetActive(false);
			pageCtrlScript.getPageCount(fishCodeArray.Count);
			for(int i = 0; i < fishCodeArray.Count; i++)
			{
				itemList.Add(fishCodeArray[i]);
			}
		}
		getItems();
	}

	void getItems()
	{
		// The old page clone is destroyed and a fresh copy of the template is placed at the
		// template's position, so the template itself is never filled.
		if(currentGrid != null)
		{
			Destroy(currentGrid);
		}
		GameObject go = NGUITools.AddChild(grid.transform.parent.gameObject, grid);
		go.transform.localPosition = grid.transform.localPosition;

		currentGrid = go;
		float addWidth = 0;

		for(int i = 0; i < pageCtrlScript.getLength(itemList.Count); i++)
		{
			int index = pageCtrlScript.getIndex(i);
			TujianFish fish = LevelArrayJson.allTujian[itemList[index]["style"].AsInt];
			GameObject fishObject = NGUITools.AddChild(currentGrid, cloneFish);
			
			
			FishInfo fishItem = fishObject.GetComponent<FishInfo>();
			
			fishItem.fishId.text = "No." + fish.fishId;
			fishItem.name.text = I18N.text(fish.style+"_name");
			
			fishItem.fish_face.spriteName = fish.style;
			fishItem.fish_face.gameObject.AddComponent<TujianAtlasCtrl>();
			fishItem.fish_face.MakePixelPerfect();
			
			if(fish.sex.Equals("m"))
			{
				fishItem.fish_sex.spriteName = "sex_m";
			}
			else
			{
				fishItem.fish_sex.spriteName = "sex_f";
			}
			fishItem.fish_sex.MakePixelPerfect();
			fishItem.fish_sex.transform.localScale = 0.7f * Vector3.one;
			// All five stars are hidden first and then the first getDiff are shown, so getDiff
			// must not exceed the stars array.
			for(int s = 0; s < 5; s++)
			{
				fishItem.stars[s].SetActive(false);
			}
			for(int s = 0; s < fish.getDiff; s++)
			{
				fishItem.stars[s].SetActive(true);
			}
			// Shifts the star row right by 12.5 per missing star; a difficulty of 2 gives 3 × 12.5
			// = 37.5. addWidth is declared outside the loop, so a value outside 1–5 reuses the
			// previous fish's shift, or 0 for the first fish.
			switch(fish.getDiff)
			{
			case 1:
				addWidth = 4 * 12.5f;
				break;
			case 2:
				addWidth = 3 * 12.5f;
				break;
			case 3:
				addWidth = 2 * 12.5f;
				break;
			case 4:
				addWidth = 1 * 12.5f;
				break;
			case 5:
				addWidth = 0;
				break;
			}
			fishItem.star_move.localPosition = new Vector3(fishItem.star_move.localPosition.x + addWidth, fishItem.star_move.localPosition.y, 0);

			fishItem.fish_code.text = itemList[index]["fish_code"].Value;
			
			fishItem.gameObject.SetActive(true);
		}

		currentGrid.GetComponent<UIGrid>().repositionNow = true;

		// The page appears 0.2 s later through delayShowFishesCode, after the grid reposition
		// requested above.
		Invoke("delayShowFishesCode", 0.2f);
	}

	void delayShowFishesCode()
	{
		pageCtrlScript.pageTurnState();
		currentGrid.SetActive(true);
	}

	public void pageUp()
	{
		// The page changes first, and checkCurrentPage decides whether to rebuild.
		pageCtrlScript.currentPage --;
		if(pageCtrlScript.checkCurrentPage())
		{
			getItems();
		}
	}

	public void pageDown()
	{
		pageCtrlScript.currentPage ++;
		if(pageCtrlScript.checkCurrentPage())
		{
			getItems();
		}
	}

	public void copy(FishInfo fishInfo)
	{
		string code = fishInfo.fish_code.text;
		Debug.Log(code);
		WapsUnitySDK.copyInfo(code);
	}

	void close()
	{
		MainFacade.instance.SendNotification("fishescodes_panel", false);
	}
}
