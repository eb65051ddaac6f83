using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using Xunit;

public class StrengthTests
{
	static StrengthScript OpenStrength()
	{
		StrengthScript s = Game.Prefab("prefabs/Strength", typeof(StrengthScript)).GetComponent<StrengthScript>();
		s.strengthPoint.gameObject.AddComponent<Animator>();
		s.ridAnimation.AddComponent<TweenPosition>();
		return UILayer.addPanel("prefabs/Strength").GetComponent<StrengthScript>();
	}

	static LevelGamePanelScript OpenLevel(int level)
	{
		Game.Prefab("prefabs/LevelGamePanel", typeof(LevelGamePanelScript));
		GameData.currentGameLevel = level;
		UILayer.addPanel("prefabs/LevelGamePanel");
		Game.Prefab("prefabs/OutPanel", typeof(OutPanelScript));
		Game.Tick(0.5f);
		return Game.Panel<LevelGamePanelScript>("LevelGamePanel");
	}

	// Job 5: startGame pays 10 strength and starts the game; the clock refills one point per 180 s up to the ceiling; 100 diamonds fill it.
	[Fact]
	public void StartGamePaysStrengthClockRefillsAndDiamondsFill()
	{
		Game.Boot();
		StrengthScript strength = OpenStrength();
		LevelGamePanelScript level = OpenLevel(1);
		List<INotification> got = Game.Listen("count_down", "game_start");

		Game.Call(level, "startGame");
		Assert.Equal(90, Game.User.strength);
		Assert.Equal("90", strength.strengthPoint.text);
		Game.Tick(180f);
		Assert.Equal(91, Game.User.strength);
		Assert.Contains(got, n => n.Name == "count_down" && (int)((object[])n.Body)[1] == 91);
		Game.Tick(9 * 180f + 60f);
		Assert.Equal(100, Game.User.strength);
		Assert.Equal("100", strength.strengthPoint.text);
		Assert.False(strength.countDown.activeSelf);

		Game.User.strength = 5;
		Game.Call(level, "startGame");
		Assert.Equal(5, Game.User.strength);
		Assert.Equal(I18N.text(1042), Game.Panel<OutPanelScript>("OutPanel").infoLabel.text);

		Game.Prefab("prefabs/GetStrengthPanel", typeof(GetStrengthPanel));
		Game.Send("get_strength", true);
		Game.Call(Game.Panel<GetStrengthPanel>("GetStrengthPanel"), "fullStrength");
		Assert.Equal(100, Game.User.strength);
		Assert.Equal(0, Game.User.diamonds);
		Game.User.strength = 50;
		Game.Call(Game.Panel<GetStrengthPanel>("GetStrengthPanel"), "fullStrength");
		Assert.Equal(50, Game.User.strength);
		Assert.Equal(I18N.text(1003), Game.Panel<OutPanelScript>("OutPanel").infoLabel.text);

		Game.Call(strength, "lightEnd");
		Game.Tick(0.5f);
		Assert.Contains(got, n => n.Name == "game_start");
		Game.AssertNoException();
	}

	// Job 9: the Revive panel pays GameData.revive_price diamonds (doubling it) and the run goes on, or says 1003 when short.
	[Fact]
	public void RevivePaysDoublingPriceOrSaysTooFewDiamonds()
	{
		Game.Boot();
		Game.Prefab("prefabs/Pearls", typeof(PearlsScript));
		Game.Prefab("prefabs/Revive", typeof(ReviceScript));
		Game.Prefab("prefabs/OutPanel", typeof(OutPanelScript));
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
		Game.Prefab("prefabs/OutPanel", typeof(OutPanelScript));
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

	// Job 12: quicklyGame on a level pays 10 strength on the server, opens SweepOver; openBox gets the level's fish into GetFishPanel.
	[Fact]
	public void SweepPaysStrengthAndOpenBoxShowsTheLevelFish()
	{
		Game.Boot();
		StrengthScript strength = OpenStrength();
		LevelGamePanelScript level = OpenLevel(1);
		Game.Prefab("prefabs/SweepOver", typeof(SweepOverScript));
		Game.Prefab("prefabs/GetFishPanel", typeof(GetFishPanelScript));

		Game.Call(level, "quicklyGame");
		Game.Tick(0.5f);
		Assert.Equal(90, Game.User.strength);
		Assert.Equal("90", strength.strengthPoint.text);
		Game.Panel<SweepOverScript>("SweepOver").openBox();
		Game.Tick(3f);
		Assert.False(UILayer.dicPanels.ContainsKey("SweepOver"));
		GetFishPanelScript fish = UILayer.dicPanelList["GetFishPanel"][0].GetComponent<GetFishPanelScript>();
		Assert.Equal(LevelArrayJson.levelTujian[1].style, fish.getReward.fishSprite.spriteName);
		Assert.Equal(1, PlayerPrefs.GetInt("fishs1"));

		Game.User.strength = 5;
		Game.Call(level, "quicklyGame");
		Game.Tick(0.5f);
		Assert.Equal(5, Game.User.strength);
		Assert.Equal(I18N.text(1042), Game.Panel<OutPanelScript>("OutPanel").infoLabel.text);
		Game.AssertNoException();
	}
}
