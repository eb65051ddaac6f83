/*
 * Loads the game's static JSON resources into public static lookup tables. init first parses
 * formation groups into fishsDic and a local star count per group. It then builds per-level group
 * lists and star totals from json/level, a step that needs those counts. Next it indexes fish
 * naming records by style, diff and levelNo and rubbish records by id, then loads the gift bag,
 * diamond ware and notice lists. getTujian fills the Tujian tables from json/fishes and can be
 * forced to rebuild them.
 */
using UnityEngine;
using System;
using SimpleJSON;
using System.Collections.Generic;
using System.Globalization;
using LitJson;

/**
 * 这里用作解析阵型 --level
 */
public class LevelArrayJson {

	/// <summary>
	/// Maps each level number, counted from 1, to the total star count across that level's groups.
	/// </summary>
	public static Dictionary<int,int> starsNumDic = new Dictionary<int, int>(); 
	/// <summary>
	/// Every TujianFish keyed by its fish id; getTujian stops loading at the first id that is
	/// already present.
	/// </summary>
	public static Dictionary<int,TujianFish> allTujian = new Dictionary<int, TujianFish>();
	/// <summary>
	/// The first TujianFish listed for each nonzero appear level.
	/// </summary>
	public static Dictionary<int,TujianFish> levelTujian = new Dictionary<int, TujianFish>();
	/// <summary>
	/// Style to fish id, keeping the first id seen for each style.
	/// </summary>
	public static Dictionary<string, int> tujianFishId = new Dictionary<string, int>();
	/// <summary>
	/// sort value to fish id; the first fish with a given sort wins, and a forced getTujian does
	/// not clear this table.
	/// </summary>
	public static Dictionary<int, int> sortTujianFishId = new Dictionary<int, int>();
	/// <summary>
	/// Group id to its FishData list; when a group id repeats, only its first definition is kept.
	/// </summary>
	public static Dictionary<string,List<FishData>> fishsDic = new Dictionary<string, List<FishData>>();
	/// <summary>
	/// Nonzero group level to a comma-separated string of group ids; for example, groups g_1 and
	/// g_2 at level 3 give "g_1,g_2".
	/// </summary>
	public static Dictionary<int,string> limitFishsDic = new Dictionary<int,string>();
	
	/// <summary>
	/// Level number, counted from 1 by position in json/level, to the ids of the groups that level
	/// uses.
	/// </summary>
	public static Dictionary<int,List<string>> levelsDic = new Dictionary<int, List<string>>();

	/// <summary>
	/// Naming record per style; a later record with the same style replaces an earlier one.
	/// </summary>
	public static Dictionary<string, FishManage> fishManageDic = new Dictionary<string, FishManage>();
	
	/// <summary>
	/// Naming record per nonzero levelNo; the last record for a level wins.
	/// </summary>
	public static Dictionary<int, FishManage> fishManageLevelDic = new Dictionary<int, FishManage>();
	/// <summary>
	/// All naming records grouped by diff, in file order.
	/// </summary>
	public static Dictionary<int, List<FishManage>> fishManageByStarDic = new Dictionary<int, List<FishManage>>();
	
	/// <summary>
	/// Rubbish records keyed by rubbishId; the last record for an id wins.
	/// </summary>
	public static Dictionary<string, RubbishManage> rubbishManageDic = new Dictionary<string, RubbishManage>();


	
	//===========礼包相关

	public static List<GiftBag> giftBagList = new List<GiftBag>();
	public static List<GiftBagItems> giftBagItemsList = new List<GiftBagItems>();

    //===========钻石购买相关
    public static List<DiamondWare> diamondWareList = new List<DiamondWare>();
	//===========公告相关
	
	public static List<string> speekStr = new List<string>();

	public LevelArrayJson()
	{
	}
	
	public static void init()
	{
		// Maps each group id to its star count, used only to sum the stars for each level below.
		Dictionary<string,int> starsDic = new Dictionary<string, int>();
		
		//=============================JSON解析群
		UnityEngine.Object json = Resources.Load("json/groups");

		JSONArray jsonArray = JSON.Parse(json.ToString()).AsArray;
		for (int i = 0; i < jsonArray.Count; i++) {
			
			List<FishData> dataList = new List<FishData>();
			string groupID = jsonArray[i]["id"].Value;
			
			//预防重复id
			if(fishsDic.ContainsKey(groupID))
			{
				// Skipping also keeps starsDic.Add below from throwing, and means the first
				// definition of an id is the one used.
				continue;
			}
			
			int starsNum = 0;
			
			JSONArray dataArray = jsonArray[i]["data"].AsArray;
			for(int j=0;j<dataArray.Count;j++)
			{
				FishData data = new FishData();
				data._Id = dataArray[j]["id"].Value;
				// Numbers are parsed with the invariant culture, so "1.5" reads as 1.5 on any
				// device locale; a non-numeric value makes Convert.ToSingle throw and aborts init.
				data.size = Convert.ToSingle(dataArray[j]["size"].Value,NumberFormatInfo.InvariantInfo);
				data._Speed = Convert.ToSingle(dataArray[j]["speed"].Value,NumberFormatInfo.InvariantInfo);
				data._StartX = Convert.ToSingle(dataArray[j]["x"].Value,NumberFormatInfo.InvariantInfo);
				data._StartY = Convert.ToSingle(dataArray[j]["y"].Value,NumberFormatInfo.InvariantInfo);
				
				List<Vector2> anths = new List<Vector2>();
				// Each fish gets exactly one anchor, built from the entry's anchor x and y.
				Vector2 anch = new Vector2(Convert.ToSingle(dataArray[j]["anchor"]["x"].Value,NumberFormatInfo.InvariantInfo),Convert.ToSingle(dataArray[j]["anchor"]["y"].Value,NumberFormatInfo.InvariantInfo));
				anths.Add(anch);
				data._Anthors = anths;
				
				data._MoveState = dataArray[j]["moveState"].Value;
				data._Style = dataArray[j]["style"].Value;
				if (jsonArray[i]["id"].Value.Equals("g_355"))
                {
                    data.isFlow = dataArray[j]["flow"].AsBool;
                }
                data.isFlow = dataArray[j]["flow"].AsBool;
				dataList.Add(data);


				// A style beginning with "r_" adds one star to this group's total.
				if(data._Style.StartsWith("r_"))
				{
					starsNum ++;
				}

			}
			
			fishsDic.Add(groupID, dataList);	

			starsDic.Add(groupID, starsNum);

			
			int gLevel =  jsonArray[i]["level"].AsInt;
			// A group level of 0, which includes a missing level field, leaves the group out of
			// limitFishsDic.
			if(gLevel!=0)
			{
				if(limitFishsDic.ContainsKey(gLevel))
				{
					limitFishsDic[gLevel] = limitFishsDic[gLevel] +","+groupID;
				}else{
					limitFishsDic.Add(gLevel,groupID);
				}
			}
		}
		
		UnityEngine.Object levelJson = Resources.Load("json/level");
		//加载阵型，从文件中读取出json
		JSONArray levelJsonArray = JSON.Parse(levelJson.ToString()).AsArray;
		for (int i = 0; i < levelJsonArray.Count; i++) {
			
			List<string> groups = new List<string>();
			if(levelsDic.ContainsKey(i+1))
			{
				// If level i+1 is already present because init ran before, the whole level pass
				// stops here instead of skipping one entry.
				break;
			}
			
			int starsTotal = 0;
			JSONArray groupJSONArray = levelJsonArray[i].AsArray;
			for(int j=0;j<groupJSONArray.Count;j++)
			{
				groups.Add(groupJSONArray[j].Value);
				// A group id missing from starsDic is logged and adds no stars, but it stays in
				// the level's group list.
				try{
					starsTotal += starsDic[groupJSONArray[j].Value];
				}catch (System.Exception)
				{
					Debug.LogError("找不到阵型："+groupJSONArray[j].Value);
				}
			}
			
			levelsDic.Add(i+1,groups);
			
			starsNumDic.Add(i+1,starsTotal);

            // Runs once per level. Without forced, every call after the first stops at the first
            // fish id already loaded, so only the first call fills the tables. Each call still
            // reloads and parses json/fishes.
            getTujian(false);
		}
		
		UnityEngine.Object fishManage = Resources.Load("json/fishManage");
		//加载鱼的命名管理
		List<FishManage> fishManageArray = JsonMapper.ToObject<List<FishManage>>(fishManage.ToString());     
		for (int i = 0; i < fishManageArray.Count; i++) {
			
			FishManage fishObj  = fishManageArray[i];
			
			if(fishManageByStarDic.ContainsKey(fishObj.diff))
			{
				fishManageByStarDic[fishObj.diff].Add(fishObj);
			}else{
				List<FishManage> diffList = new List<FishManage>();
				diffList.Add(fishObj);
				fishManageByStarDic.Add(fishObj.diff,diffList);
			}
			
			fishManageDic[fishObj.style] =  fishObj;
			
			if(fishObj.levelNo!=0)
			{
				fishManageLevelDic[fishObj.levelNo] = (fishObj);
			}
			
		}
		
		UnityEngine.Object rubbishManage = Resources.Load("json/rubbishManage");
		//加载垃圾管理
		JSONNode rubbishJSONArray = JSON.Parse( rubbishManage.ToString());
		for (int i = 0; i < rubbishJSONArray.Count; i++) {
			
			JSONNode rubbishObj  = rubbishJSONArray[i];
			
			RubbishManage manage = new RubbishManage();
			
			manage.name = rubbishObj["name"].Value;
			manage.rubbishId = rubbishObj["rubbishId"].Value;
			manage.style = rubbishObj["style"].Value;
			rubbishManageDic[manage.rubbishId] = manage;
		}
		
		
		//=============加载礼包数据
		UnityEngine.Object giftJson = Resources.Load("json/giftBag");
		UnityEngine.Object giftItemsJson = Resources.Load("json/giftBagItems");
		// These lists are replaced outright rather than appended to, so a repeat init does not
		// duplicate them.
		giftBagList = JsonMapper.ToObject<List<GiftBag>>(giftJson.ToString());
		giftBagItemsList = JsonMapper.ToObject<List<GiftBagItems>>(giftItemsJson.ToString());
        //=============加载礼包数据
        //=============加载钻石商场数据
        UnityEngine.Object wareJosn = Resources.Load("json/wares");
        diamondWareList = JsonMapper.ToObject<List<DiamondWare>>(wareJosn.ToString());
		//=============加载钻石商场数据
		UnityEngine.Object noticeJson = Resources.Load("json/speek");
		// The notice file is read as a flat JSON array of strings.
		speekStr = JsonMapper.ToObject<List<string>>(noticeJson.ToString());
	}
	
	
	/// <summary>
	/// With forced set, clears allTujian, levelTujian and tujianFishId before reloading;
	/// sortTujianFishId is not cleared, so existing sort keys keep their old fish ids.
	/// </summary>
	public static void getTujian(bool forced){
		
		//=============加载图鉴数据
		UnityEngine.Object json = Resources.Load("json/fishes");
		JSONArray jsonArray = JSON.Parse(json.ToString()).AsArray;
		
		if (forced) {
			allTujian.Clear();
			levelTujian.Clear();
            tujianFishId.Clear();
		}

		for (int i = 0; i < jsonArray.Count; i++) {
			int fishId = jsonArray[i]["id"].AsInt;
			if(allTujian.ContainsKey(fishId))
			{
				// Ends the whole loop, not just this entry, so a duplicate id partway through the
				// file drops every fish listed after it.
				break;
			}
			TujianFish tFish = new TujianFish();
			tFish.fishId = fishId;
			tFish.getDiff = jsonArray[i]["star"].AsInt;
			tFish.style = jsonArray[i]["style"].Value;
			tFish.appearLevel = jsonArray[i]["appear"].AsInt;
			tFish.sex = (jsonArray[i]["sex"]).Value;
			// Name and description are looked up through I18N using the style plus a _name or
			// _desc suffix.
			tFish.name =I18N.text(tFish.style+"_name");
			tFish.desc =I18N.text(tFish.style+"_desc");
			tFish.sort = jsonArray[i]["sort"].AsInt;
            
			allTujian.Add(fishId,tFish);

			
			if(!sortTujianFishId.ContainsKey(tFish.sort))
			{
				sortTujianFishId.Add(tFish.sort,tFish.fishId);
			}
			if(!tujianFishId.ContainsKey(tFish.style))
			{
				tujianFishId.Add(tFish.style,fishId);
			}
			// Only the first fish for each nonzero appear level is kept for that level.
			if(tFish.appearLevel!=0 && !levelTujian.ContainsKey(tFish.appearLevel))
			{
				levelTujian.Add(tFish.appearLevel,tFish);
			}
		}
		//=============加载图鉴数据
	}
}
