using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	// Job 2: the language panel saves the choice, switches I18N and reboots to Welcome.
	[Fact]
	public void LanguageChoiceIsSavedAndRebootsToWelcomeInThatLanguage()
	{
		Game.Boot();
		GameObject oldWelcome = UILayer.dicPanels["Welcome"];
		Game.Send("change_language", true);
		LanguagePanelScript panel = Game.Panel<LanguagePanelScript>("LanguagePanel");
		Game.Tick(0.1f);
		Assert.False(panel.englishBtn.isEnabled);
		try
		{
			Game.Call(panel, "traditional");
			Assert.Equal("zh_TW", PlayerPrefs.GetString("language"));
			Assert.Equal("zh_TW", I18N.language);
			Assert.Equal("玩家", PlayerPrefs.GetString("name"));
			Assert.Equal("鑽石不足，要去購買嗎？", I18N.text(1003));
			Assert.Equal("小丑魚", LevelArrayJson.allTujian[1].name);
			Assert.False(UILayer.dicPanels.ContainsKey("LanguagePanel"));
			Game.Tick(0.6f);
			Assert.True(oldWelcome == null);
			Assert.True(UILayer.dicPanels["Welcome"].activeSelf);
			Game.AssertNoException();
		}
		finally
		{
			I18N.language = LanguageType.EN_US;
			LevelArrayJson.getTujian(true);
		}
	}

	// Job 25: the out panel shows the text and its confirm routes by the text's id.
	[Fact]
	public void OutPanelConfirmRoutesByTextId()
	{
		Game.Boot();
		var got = Game.Listen("buy_strength", "get_strength", "choose_tujian");
		foreach (int id in new[] { 1003, 1042, 1250, 1218 })
		{
			Game.Send("out_panel", I18N.text(id));
			OutPanelScript outPanel = Game.Panel<OutPanelScript>("OutPanel");
			Assert.Equal(I18N.text(id), outPanel.infoLabel.text);
			Game.Call(outPanel, "confirm");
			Assert.False(UILayer.dicPanels.ContainsKey("OutPanel"));
			Game.Tick(0.1f);
		}
		Assert.Equal(new[] { "buy_strength", "get_strength", "choose_tujian" }, got.Select(n => n.Name));
		Assert.True(UILayer.dicPanels.ContainsKey("BuyStrengthPanel") && UILayer.dicPanels.ContainsKey("GetStrengthPanel"));
		Assert.True(Application.isQuitRequested);
		Game.AssertNoException();
	}

	// Job 25: the quit dialog pauses; cancel closes it, confirm quits.
	[Fact]
	public void QuitGameCancelClosesAndConfirmQuits()
	{
		Game.Boot();
		Game.Send("quit_game", true);
		QuitPanelScript quit = Game.Panel<QuitPanelScript>("QuitPanel");
		Assert.True(GameMain.isPause);
		Game.Call(quit, "confirm");
		Assert.True(Application.isQuitRequested);
		Game.Call(quit, "cancel");
		Assert.False(GameMain.isPause);
		Game.Tick(0.3f);
		Assert.False(UILayer.dicPanels.ContainsKey("QuitPanel"));
		Game.AssertNoException();
	}

	// Job 25: the connection panel shows while waiting; a failed request opens the break panel, whose retry resends it.
	[Fact]
	public void ConnectionBreakRetrySendsTheLastRequestAgain()
	{
		Game.Boot();
		string baseUrl = HttpResponse.baseUrl, reply = null;
		HttpResponse.baseUrl = GameServer.FreeUrl();
		try
		{
			Game.Send("connection_panel", true);
			Assert.True(UILayer.dicPanels.ContainsKey("ConnectionPanel"));
			HttpResponse.sendByJava("userDatas/setTurnTable.html", json =>
			{
				reply = json;
				Game.Send("connection_panel", false);
				if (json.Equals("error")) Game.Send("connection_break");
			}, "userId=" + Game.User.user_id);
			Game.Tick(0.1f);
			Assert.Equal("error", reply);
			Assert.False(UILayer.dicPanels.ContainsKey("ConnectionPanel"));
			ConnectionBreakPanelScript panel = Game.Panel<ConnectionBreakPanelScript>("ConnectionBreakPanel");
			using (GameServer.Start(HttpResponse.baseUrl))
			{
				panel.retry();
				Game.Tick(0.1f);
			}
		}
		finally
		{
			HttpResponse.baseUrl = baseUrl;
		}
		Assert.Contains("\"price\"", reply);
		Assert.False(UILayer.dicPanels.ContainsKey("ConnectionBreakPanel"));
		Game.AssertNoException();
	}

	// Job 3: a new player gets the intro pages; the last page marks "isNewPlayer" and goes on to the map.
	[Fact]
	public void IntroPagesMarkTheNewPlayerAndGoOnToTheMap()
	{
		Game.Boot();
		Game.Send("choose_level");
		Game.Tick(2.1f);
		StorePanelScript panel = Game.Panel<StorePanelScript>("StorePanel");
		Assert.True(GameData.isNewPlayer);
		Game.Call(panel, "next");
		Assert.True(panel.stores[1].activeSelf && !panel.stores[0].activeSelf);
		Game.Call(panel, "next");
		Game.Call(panel, "next");
		Assert.Equal(1, PlayerPrefs.GetInt("isNewPlayer"));
		Assert.False(UILayer.dicPanels.ContainsKey("StorePanel"));
		Game.Tick(2.1f);
		Assert.True(UILayer.dicPanels.ContainsKey("MainMap"));
		Assert.False(GameData.isNewPlayer);
		Game.AssertNoException();
	}

	// Job 3: the guide pages start the teaching game; its steps show their texts, and its end marks "isNewPlayer" and goes to the map.
	[Fact]
	public void GuideAndTeachingGameMarkTheNewPlayerAndGoOnToTheMap()
	{
		Game.Boot();
		GameData.isNewPlayer = true;
		NewPlayerScript pages = UILayer.addPanel("prefabs/NewPlayer").GetComponent<NewPlayerScript>();
		Assert.Equal(3, pages.pagectrl.pageCount);
		Game.Call(pages, "right");
		Game.Call(pages, "right");
		Assert.False(UILayer.dicPanels.ContainsKey("NewPlayer"));
		Assert.Equal(1, PlayerPrefs.GetInt("isNewPlayer"));
		Game.Tick(1.1f);
		NewplayerTeach teach = Game.Panel<NewplayerTeach>("GamePlay");
		try
		{
			Game.Send("new_player_step", 3);
			Assert.True(teach.text[3].activeSelf);
			Assert.Equal("1", teach.progress.text);
			PlayerPrefs.DeleteKey("isNewPlayer");
			Game.Call(teach, "startGame");
			Assert.Equal(1, PlayerPrefs.GetInt("isNewPlayer"));
			Assert.False(UILayer.dicPanels.ContainsKey("GamePlay"));
			Game.Tick(2.1f);
			Assert.True(UILayer.dicPanels.ContainsKey("MainMap"));
			Assert.False(GameData.isNewPlayer);
			Game.AssertNoException();
		}
		finally
		{
			NewplayerTeach.step = 0;
		}
	}

	// Job 4: the map shows stars and fish of the cleared levels; the locked level opens with the 3 fish it needs.
	[Fact]
	public void MapShowsClearedLevelsAndLockedLevelOpensWithItsThreeFish()
	{
		Game.Boot();
		PlayerPrefs.SetInt("isNewPlayer", 1);
		for (int i = 1; i <= 3; i++)
		{
			Game.Data.gameLevelsDic[i.ToString()] = new GameLevels { level_no = i, level_state = i == 1 ? 2 : 1, level_evaluation = i };
			Game.Data.userItemsDic["fish_" + i] = new UserItems { item_style = "fish_" + i, num = 1 };
		}
		Game.LogIn();
		Game.Send("choose_level");
		Game.Tick(2.5f);
		ChooseLevelsScript cls = Game.Panel<MainMapScript>("MainMap").cls;
		LevelItem[] items = cls.gridItems.Select(t => t.GetComponent<LevelItem>()).ToArray();
		Assert.Equal(new[] { 1, 2, 3 }, items.Take(3).Select(li => li.stars.GetComponent<ChooseLevelStar>().count));
		Assert.Equal(LevelArrayJson.levelTujian[1].style, items[0].fish.GetComponent<UISprite>().spriteName);
		Assert.Equal(0.6f, items[0].fish.transform.localScale.x);
		Assert.Equal(0.4f, items[1].fish.transform.localScale.x);
		Assert.True(items[3].lockObj.activeSelf);

		Game.Call(cls, "chooseLevel", items[3].levelBtn);
		Game.Tick(0.3f);
		LevelGamePanelScript panel = Game.Panel<LevelGamePanelScript>("LevelGamePanel");
		Assert.Equal(4, GameData.currentGameLevel);
		Assert.True(panel.unLockInfo.gameObject.activeSelf);
		Assert.False(panel.unLockInfo.payUnlockBtn.gameObject.activeSelf);
		var got = Game.Listen("consume");
		Game.Call(panel, "unLock");
		Assert.False(Game.User.level_lock);
		Assert.Contains("\"level_lock\":false", PlayerPrefs.GetString("user"));
		Assert.False(items[3].lockObj.activeSelf);
		Assert.Equal(LevelArrayJson.levelTujian[4].style, items[3].fish.GetComponent<UISprite>().spriteName);
		Assert.Single(got);
		Game.Tick(0.6f);
		Assert.True(panel.startGameInfo.gameObject.activeSelf);
		Game.AssertNoException();
	}

	// Job 4: with every level cleared, the map opens on the last one.
	[Fact]
	public void MapOpensWithEveryLevelCleared()
	{
		Game.Boot();
		PlayerPrefs.SetInt("isNewPlayer", 1);
		for (int i = 1; i <= 6; i++)
			Game.Data.gameLevelsDic[i.ToString()] = new GameLevels { level_no = i, level_state = 2, level_evaluation = 3 };
		Game.LogIn();
		Game.Send("choose_level");
		Game.Tick(2.5f);
		Assert.True(Game.Panel<MainMapScript>("MainMap").cls.gridItems.All(t => t.GetComponent<LevelItem>().stars.activeSelf));
		Game.AssertNoException();
	}

	// Job 4: without the 3 fish, a locked level opens for 100 diamonds, or says there are too few.
	[Fact]
	public void LockedLevelOpensForHundredDiamondsOrSaysTooFew()
	{
		Game.Boot();
		PlayerPrefs.SetInt("isNewPlayer", 1);
		Game.LogIn();
		Game.User.diamonds = 99;
		GameData.currentGameLevel = 4;
		var got = Game.Listen("out_panel", "unlock_levelbtn");
		Game.Send("choose_level", "notNull");
		Game.Tick(3.5f);
		LevelGamePanelScript panel = Game.Panel<LevelGamePanelScript>("LevelGamePanel");
		GameObject payBtn = panel.unLockInfo.payUnlockBtn.gameObject;
		Assert.True(payBtn.activeSelf);
		Game.Call(panel, "payUnlock", payBtn);
		Assert.Equal(I18N.text(1003), got.Single().Body);
		Assert.True(Game.User.level_lock);
		Game.User.diamonds = 150;
		Game.Call(panel, "payUnlock", payBtn);
		Assert.Equal(50, Game.User.diamonds);
		Assert.False(Game.User.level_lock);
		Assert.Equal("unlock_levelbtn", got.Last().Name);
		Game.AssertNoException();
	}
}
