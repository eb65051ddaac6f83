using System;
using System.Collections.Generic;
using System.Net.Http;
using PureMVC.Interfaces;
using UnityEngine;
using Xunit;

public class StrengthTests
{
	static LevelGamePanelScript OpenLevel(int level)
	{
		GameData.currentGameLevel = level;
		UILayer.addPanel("prefabs/LevelGamePanel");
		Game.Tick(0.5f);
		return Game.Panel<LevelGamePanelScript>("LevelGamePanel");
	}

	// Job 5: startGame pays 10 strength, the start animation's end starts the game; the clock refills one point per 180 s up to the ceiling; 100 diamonds fill it; the limit goes to the channel, unpaid.
	[Fact]
	public void StartGamePaysStrengthClockRefillsAndDiamondsFill()
	{
		Game.Boot();
		StrengthScript strength = UILayer.addPanel("prefabs/Strength").GetComponent<StrengthScript>();
		LevelGamePanelScript level = OpenLevel(1);
		List<INotification> got = Game.Listen("count_down", "game_start");

		Game.Call(level, "startGame");
		Assert.Equal(90, Game.User.strength);
		Assert.Equal("90", strength.strengthPoint.text);
		Game.Tick(1.5f);
		Assert.Contains(got, n => n.Name == "game_start");
		Game.Tick(180f);
		Assert.Equal(91, Game.User.strength);
		Assert.Contains(got, n => n.Name == "count_down" && (int)((object[])n.Body)[1] == 91);
		strength = UILayer.addPanel("prefabs/Strength").GetComponent<StrengthScript>();
		Game.Tick(9 * 180f + 60f);
		Assert.Equal(100, Game.User.strength);
		Assert.Equal("100", strength.strengthPoint.text);
		Assert.False(strength.countDown.activeSelf);

		Game.User.strength = 5;
		Game.Call(OpenLevel(1), "startGame");
		Assert.Equal(5, Game.User.strength);
		Assert.Equal(I18N.text(1042), Game.Panel<OutPanelScript>("OutPanel").infoLabel.text);

		Game.Send("get_strength", true);
		GetStrengthPanel get = Game.Panel<GetStrengthPanel>("GetStrengthPanel");
		Game.Call(get, "fullStrength");
		Assert.Equal(100, Game.User.strength);
		Assert.Equal(0, Game.User.diamonds);
		Game.User.strength = 50;
		Game.Call(get, "fullStrength");
		Assert.Equal(50, Game.User.strength);
		Assert.Equal(I18N.text(1003), Game.Panel<OutPanelScript>("OutPanel").infoLabel.text);
		Game.Call(get, "getLimitStrength");
		Game.Tick(0.5f);
		Assert.Equal("你没钱,一边玩去", Game.Panel<OutPanelScript>("OutPanel").infoLabel.text);
		Assert.False(Game.User.limit_strength);
		Game.AssertNoException();
	}

	// Job 9: the Revive panel pays GameData.revive_price diamonds (doubling it) and the run goes on, or says 1003 when short.
	[Fact]
	public void RevivePaysDoublingPriceOrSaysTooFewDiamonds()
	{
		Game.Boot();
		GameData.revive_price = 20;
		List<INotification> got = Game.Listen("to_revive");

		Game.Send("revice_panel", true);
		Game.Tick(2.5f);
		Assert.Equal("20", Game.Panel<ReviceScript>("Revive").priceNum.text);
		Game.Call(Game.Panel<ReviceScript>("Revive"), "revive");
		Assert.Equal(80, Game.User.diamonds);
		Assert.Equal(40, GameData.revive_price);
		Assert.True((bool)Assert.Single(got).Body);
		Assert.False(UILayer.dicPanels.ContainsKey("Revive"));

		Game.User.diamonds = 30;
		Game.Send("revice_panel", true);
		Game.Tick(2.5f);
		Game.Call(Game.Panel<ReviceScript>("Revive"), "revive");
		Assert.Equal(30, Game.User.diamonds);
		Assert.Single(got);
		Assert.Equal(I18N.text(1003), Game.Panel<OutPanelScript>("OutPanel").infoLabel.text);
		Game.AssertNoException();
	}

	// Job 11: game_replay pays 10 strength (20 endless) and starts again, or says 1042 when short.
	[Fact]
	public void ReplayPaysTenOrTwentyStrengthOrSaysTooLittle()
	{
		Game.Boot();
		List<INotification> got = Game.Listen("game_start");

		GameData.gameModelLimit = false;
		Game.Send("game_replay");
		Assert.Equal(90, Game.User.strength);
		GameData.gameModelLimit = true;
		Game.Send("game_replay");
		Assert.Equal(70, Game.User.strength);
		Assert.Contains("\"strength\":70", PlayerPrefs.GetString("user"));
		Assert.Equal(2, got.Count);

		Game.User.strength = 15;
		Game.Send("game_replay");
		Assert.Equal(15, Game.User.strength);
		Assert.Equal(2, got.Count);
		Assert.Equal(I18N.text(1042), Game.Panel<OutPanelScript>("OutPanel").infoLabel.text);
		GameData.gameModelLimit = false;
		Game.AssertNoException();
	}

	// Job 12: quicklyGame on a level pays 10 strength on the server, opens SweepOver; openBox gets the level's fish into
	// GetFishPanel and gives the back key back: it shows one, the backpack keeps the server's count and the next start has it.
	[Fact]
	public void SweepPaysStrengthAndOpenBoxShowsTheLevelFish()
	{
		Game.Boot();
		Game.User.user_id = Guid.NewGuid().ToString("N");
		string style = LevelArrayJson.levelTujian[1].style;
		Game.Server.Clock = () => new DateTime(2026, 4, 7); // the 7th's sign-in gave the server this fish once already
		try { new HttpClient().GetStringAsync(HttpResponse.baseUrl + "userDatas/getDailyReward.html?userId=" + Game.User.user_id).Wait(); }
		finally { Game.Server.Clock = () => DateTime.Now; }
		StrengthScript strength = UILayer.addPanel("prefabs/Strength").GetComponent<StrengthScript>();
		LevelGamePanelScript level = OpenLevel(1);

		Game.Call(level, "quicklyGame");
		Game.Tick(0.5f);
		Assert.Equal(90, Game.User.strength);
		Assert.Equal("90", strength.strengthPoint.text);
		Game.Panel<SweepOverScript>("SweepOver").openBox();
		Game.Tick(3f);
		Assert.False(UILayer.dicPanels.ContainsKey("SweepOver"));
		Assert.True(GameMain.isUseReturnBtn); // the back key, off since the strength was paid, works again
		GetFishPanelScript fish = UILayer.dicPanelList["GetFishPanel"][0].GetComponent<GetFishPanelScript>();
		Assert.Equal(style, fish.getReward.fishSprite.spriteName);
		Assert.Equal("1", fish.getReward.num.text);
		Assert.Equal(2, Game.Data.userItemsDic[style].num);
		Assert.Equal(1, PlayerPrefs.GetInt("fishs1"));

		Game.User.strength = 5;
		Game.Call(level, "quicklyGame");
		Game.Tick(0.5f);
		Assert.Equal(5, Game.User.strength);
		Assert.Equal(I18N.text(1042), Game.Panel<OutPanelScript>("OutPanel").infoLabel.text);
		Game.User.strength = 90;
		Game.ServerDown(() => { Game.Call(level, "quicklyGame"); Game.Tick(0.5f); }); // with the server down nothing is paid or opened
		Assert.True(UILayer.dicPanels.ContainsKey("ConnectionBreakPanel"));
		Assert.Equal(90, Game.User.strength);
		Assert.False(UILayer.dicPanels.ContainsKey("SweepOver"));
		Game.AssertNoException();
		new MainFacade();
		Assert.Equal(2, Game.Data.userItemsDic[style].num);
	}
}
