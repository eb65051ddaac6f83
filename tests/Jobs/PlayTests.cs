// Job tests of the run (a level, the endless run, pause, revive, lightning) on the game's own prefab files and clock.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
	// Boots, starts a run by start() and taps the bubble choice's go button; returns the run's GamePlay.
	static GamePlayScript StartRun(Action start)
	{
		Game.Boot();
		GameData.isNewPlayer = false;
		start();
		Game.Tick(3f);
		GamePlayScript gp = Game.Panel<GamePlayScript>("GamePlay");
		ChooseBubble choose = gp.bubblesParent.GetComponent<ChooseBubble>();
		Game.Call(choose, "chooseBubble", choose.goButton.gameObject);
		return gp;
	}

	static GamePlayScript StartLevel(int level)
	{
		return StartRun(() => { GameData.gameModelLimit = false; GameData.currentGameLevel = level; Game.Send("game_start"); });
	}

	static float Y(Component c) { return GameMain.currentCamera.WorldToScreenPoint(c.transform.position).y; }

	// The clock runs until a group (or box) of this name, not one of those given, comes (within 8 s); returns its items, lowest first.
	static ItemView[] Group(GamePlayScript gp, string name, params Transform[] not)
	{
		Transform group = null;
		for (float t = 0; group == null; t += 0.1f)
		{
			Assert.True(t < 8, name + " did not come");
			Game.Tick(0.1f);
			group = gp.fishParentTran.transform.Cast<Transform>().FirstOrDefault(g => g.name == name && g.gameObject.activeSelf && !not.Contains(g));
		}
		Game.Tick(0.1f);
		return group.GetComponentsInChildren<ItemView>().OrderBy(Y).ToArray();
	}

	// The clock runs until the item scrolls down to the bubble (within 5 s), then the bubble meets it (the engine's trigger).
	static void Meet(GamePlayScript gp, ItemView item)
	{
		BubbleCtrl bubble = gp.pauseGo.bubble.GetComponent<BubbleCtrl>(); // the chosen one
		for (float t = 0; Y(item) > Y(bubble); t += 0.1f)
		{
			Assert.True(t < 5, item.name + " did not come down to the bubble");
			Game.Tick(0.1f);
		}
		Game.Call(bubble, "OnTriggerEnter", item.GetComponent<Collider>());
	}

	// Job 6: a level scrolls by itself at the game's speed; the bubble eats its stars and shell as they come; PassLevel shows the
	// evaluation's stars and rewards.
	[Fact]
	public void LevelScrollsEatsStarsScoresAndPassesWithReward()
	{
		GamePlayScript gp = StartLevel(1);
		var sent = Game.Listen("score_add", "complete_level", "game_over_level", "show_reward_shell");
		Game.Call(gp.bubbleView, "OnDrag", new DragGesture { DeltaMove = new Vector2(-1000, 0) });
		Assert.Equal(-240f, gp.bubbleView.transform.localPosition.x);
		int combo = 0;
		string last = null;
		var expected = new List<int>();
		for (int g = 1; g <= 3; g++)
		{
			ItemView[] items = Group(gp, "Level" + g);
			if (g == 1)
			{
				Game.Tick(0.5f); // the speed-up ends
				float y = Y(items[0]);
				Game.Tick(1f);
				Assert.InRange(y - Y(items[0]), 383, 385); // 0.6 world units a second, 2 units being the 1280 px screen
			}
			foreach (ItemView item in items.Where(i => i.itemType != "k"))
			{
				if (item.itemType == "r")
				{
					expected.Add(20 * (combo = item.style.spriteName == last ? combo + 1 : 1));
					last = item.style.spriteName;
				}
				Meet(gp, item);
			}
		}
		Assert.Equal(expected, sent.Where(n => n.Name == "score_add").Select(n => (int)n.Body));
		Assert.Equal(11, expected.Count);
		Assert.Equal(3, GameData.evaluation);
		Assert.Contains(sent, n => n.Name == "game_over_level");
		Game.Tick(1.5f);
		PassLevelScript pass = Game.Panel<PassLevelScript>("PassLevel");
		Assert.DoesNotContain(pass.completeCtrl.stars, s => s.activeSelf);
		Assert.False(pass.bottle1.activeSelf); // the box comes once the bottle brings it
		Game.Tick(8f); // the rainbow, the three stars one by one, the all-clear; then the bottle's full box flies off
		Assert.All(pass.completeCtrl.stars, s => Assert.True(s.activeSelf));
		Assert.True(pass.statistic.rewardCtrl.allClear.activeSelf);
		Assert.Contains(sent, n => n.Name == "show_reward_shell");
		Assert.True(pass.bottle1.activeSelf);
		UnityEngine.Random.InitState(1);
		Game.Call(pass, "openBox");
		Game.Tick(2f);
		Assert.Equal(1, Game.Data.userItemsDic["fish_1"].num);
		Assert.Equal("fish_1", pass.statistic.rewardCtrl.rewardSprite.spriteName);
		Assert.Equal(1, PlayerPrefs.GetInt("fishs1"));
		GameLevels saved = LitJson.JsonMapper.ToObject<Dictionary<string, GameLevels>>(PlayerPrefs.GetString("gameLevels"))["1"];
		Assert.Equal(3, saved.level_evaluation);
		Assert.Equal(2, saved.level_state);
		Game.AssertNoException();
	}

	// Job 6: what scrolls into the bottom collider is gone; the level's end mark reaching it ends the level, which with too few
	// stars eaten saves nothing, and nothing more comes.
	[Fact]
	public void LevelEndsWhenItsMarkReachesTheBottomAndTooFewStarsSaveNothing()
	{
		GamePlayScript gp = StartLevel(1);
		var sent = Game.Listen("complete_level", "game_over_level");
		BotColliderCtrl bottom = gp.GetComponentInChildren<BotColliderCtrl>();
		ItemView star = Group(gp, "Level1")[0];
		Game.Call(bottom, "OnTriggerEnter", star.GetComponent<Collider>());
		Game.Tick(0.1f);
		Assert.True(star == null);
		Transform mark = null;
		for (float t = 0; mark == null || Y(mark) > 0; t += 0.1f)
		{
			Assert.True(t < 20, "the end mark did not reach the bottom");
			Game.Tick(0.1f);
			mark = gp.fishParentTran.transform.Find("completeLevel");
		}
		Assert.Empty(sent);
		Game.Call(bottom, "OnTriggerEnter", mark.GetComponent<Collider>());
		Assert.Equal(new[] { "complete_level", "game_over_level" }, sent.Select(n => n.Name).OrderBy(n => n));
		Game.Tick(15f);
		Assert.True(UILayer.dicPanels.ContainsKey("PassLevel"));
		Assert.Equal(0, GameData.evaluation);
		Assert.False(Game.Data.gameLevelsDic.ContainsKey("1"));
		Assert.False(Game.Panel<PassLevelScript>("PassLevel").bottle1.activeSelf); // no box to open
		Game.AssertNoException();
	}

	// Level 6 with the front bubble (one more hit): the bubble eats the stars of the first two groups as they come; the first
	// jellyfish takes its extra HP, the second its last: the run stops and asks for the revive panel.
	static GamePlayScript DieInLevelSix()
	{
		GamePlayScript gp = StartLevel(6);
		var sent = Game.Listen("revice_panel");
		foreach (ItemView item in Group(gp, "Level1")) Meet(gp, item);
		Assert.Equal(1, BuffData.HP);
		foreach (ItemView item in Group(gp, "Level2")) Meet(gp, item);
		Assert.Equal(0, BuffData.HP);
		Assert.True((bool)Assert.Single(sent).Body);
		Assert.True(UILayer.dicPanels.ContainsKey("NoClick"));
		Assert.Equal(0f, CameraData._targetCameraSpeed);
		Game.Tick(2.5f);
		return gp;
	}

	// Job 6: jellyfish take the bubble's HP and it dies; leaving by the back key saves no level.
	[Fact]
	public void JellyfishTakeTheBubblesHpAndDeathSavesNoLevel()
	{
		DieInLevelSix();
		Engine.PressKey(KeyCode.Escape);
		Game.Tick(1.5f);
		Assert.True(UILayer.dicPanels.ContainsKey("PassLevel"));
		Assert.False(Game.Data.gameLevelsDic.ContainsKey("6"));
		Assert.Equal("", PlayerPrefs.GetString("level6"));
		Game.AssertNoException();
	}

	// Job 9: after the death, to_revive true (the revive panel's) lets the run go on: its last groups come down to the bubble,
	// which clears the level.
	[Fact]
	public void ReviveLetsTheRunGoOnToTheLevelsEnd()
	{
		GamePlayScript gp = DieInLevelSix();
		var sent = Game.Listen("game_over_level");
		Game.Send("to_revive", true);
		Assert.Equal(1, BuffData.HP);
		foreach (ItemView item in Group(gp, "Level3").Where(i => i.itemType == "r")) Meet(gp, item);
		foreach (ItemView item in Group(gp, "Level4").Where(i => i.itemType != "k")) Meet(gp, item);
		Assert.Equal(3, GameData.evaluation);
		Assert.Single(sent);
		Game.Tick(1.5f);
		Assert.True(UILayer.dicPanels.ContainsKey("PassLevel"));
		Game.AssertNoException();
	}

	// Job 7: endless: the rank list's start costs 20 strength and starts the run; groups come by themselves, a reward box at 3000
	// points; game_over settles best and tickets, submits the score.
	[Fact]
	public void EndlessRunCostsStrengthGivesBoxAndSettlesBestTicketsAndScore()
	{
		int strength = 0;
		GamePlayScript gp = StartRun(() =>
		{
			UILayer.addPanel("prefabs/Strength");
			Game.Send("rank_list", true);
			strength = Game.User.strength;
			Game.Call(Game.Panel<RankListScript>("RankList"), "start");
		});
		Assert.Equal(strength - 20, Game.User.strength);
		Assert.True(GameData.gameModelLimit);
		ItemView[] first = Group(gp, "Level-limit");
		foreach (ItemView star in first.Where(i => i.itemType == "r"))
			Meet(gp, star);
		Group(gp, "Level-limit", first[0].transform.parent.parent);
		Game.Send("score_add", 3000);
		Meet(gp, Group(gp, "woodReward").Single());
		Assert.Equal(1, Game.Data.userItemsDic["i_i50_c1"].num);
		int scores = InGameStatisScript.currentScore;
		Assert.True(scores >= 3040);
		Assert.Equal(scores.ToString(), Game.Panel<InGameStatisScript>("InGameStatis").score.text);

		int tickets = Game.User.tickets;
		Game.Send("game_over", gp.pauseGo.bubble.GetComponent<BubbleCtrl>().gameOver());
		Game.Tick(1.5f);
		SettlementScript settlement = Game.Panel<SettlementScript>("Settlement");
		Assert.Equal("NEW BEST", settlement.bestLabel.text);
		Assert.Equal(scores, Game.User.scores);
		Assert.Equal(tickets + scores / 10, Game.User.tickets);
		Game.Call(settlement, "share", settlement.gameObject);
		Game.Tick(4f);
		Assert.Contains(scores.ToString(), GameMain.weibo.GetComponent<Weibo>().lastShareText);
		Assert.False(UILayer.dicPanels.ContainsKey("LoadingPanel")); // the share's loading goes once it returns
		Game.Call(settlement, "tijiao");
		Game.Tick(0.5f);
		Assert.Contains("comitScores.html?userId=" + Game.User.user_id + "&scores=" + scores, (string)HttpResponse.lastRequest[0]);
		Assert.False(InGameUIScript.isInGamePlay);
		Game.AssertNoException();
	}

	// Job 8: the pause button opens SetPanel and stops the scroll and the fingers; game_pause false resumes through to_revive false.
	[Fact]
	public void PauseOpensSetPanelAndResumeGoesOn()
	{
		GamePlayScript gp = StartLevel(1);
		ItemView star = Group(gp, "Level1")[0];
		var sent = Game.Listen("to_revive");
		Game.Panel<InGameUIScript>("InGameUI").setButton2.SendMessage("OnClick");
		Assert.True(UILayer.dicPanels["SetPanel"].activeSelf);
		Assert.True(GameMain.isPause);
		Game.Call(gp.bubbleView, "OnDrag", new DragGesture { DeltaMove = new Vector2(-1000, 0) });
		Assert.Equal(0f, gp.bubbleView.transform.localPosition.x);
		float y = Y(star);
		Game.Tick(1f);
		Assert.Equal(y, Y(star));

		Game.Send("game_pause", false);
		Assert.False((bool)sent.Single().Body);
		Game.Tick(0.5f);
		Assert.False(UILayer.dicPanels["SetPanel"].activeSelf);
		Assert.False(UILayer.dicPanels.ContainsKey("NoClick"));
		Assert.False(GameMain.isPause);
		Assert.True(GameMain.isFinger && GameMain.isUseReturnBtn);
		Assert.True(Y(star) < y);
		Game.AssertNoException();
	}

	// Job 10: the lightning skill uses the backpack's shandianqiu (the button shows how many are left), then 5 diamonds (price doubles), then says too few diamonds; use_skill clears the items in view.
	[Fact]
	public void LightningUsesBackpackThenDiamondsAndClearsItems()
	{
		GamePlayScript gp = StartLevel(1);
		Group(gp, "Level1");
		Game.Tick(0.5f); // scrolled into view
		Game.Data.userItemsDic["shandianqiu"] = new UserItems { item_style = "shandianqiu", num = 2 };
		Game.User.diamonds = 12;
		var sent = Game.Listen("use_skill", "out_panel");
		InGameUIScript ui = Game.Panel<InGameUIScript>("InGameUI");
		ui.skillButton.SendMessage("OnClick");
		Assert.Equal("1", ui.skillNumLabel.text); // the balls left, not the price
		Assert.True(ui.skillNumObj.activeSelf && !ui.diamondsObj.activeSelf);
		Game.Tick(0.6f);
		ui.skillButton.SendMessage("OnClick");
		Assert.Equal(0, Game.Data.userItemsDic["shandianqiu"].num);
		Assert.All(gp.fishParentTran.transform.Find("Level1").GetComponentsInChildren<ItemCtrl>(), i => Assert.True(i.effect.activeSelf && !i.item.gameObject.activeSelf));
		Game.Tick(0.6f);
		ui.skillButton.SendMessage("OnClick");
		Assert.Equal(7, Game.User.diamonds);
		Assert.Equal("10", ui.diamondsLabel.text);
		Game.Call(ui, "useSkill", ui.skillButton);
		Assert.Equal(new[] { "use_skill", "use_skill", "use_skill", "out_panel" }, sent.Select(n => n.Name));
		Assert.Equal(I18N.text(1003), Game.Panel<OutPanelScript>("OutPanel").infoLabel.text);
		Assert.Equal(7, Game.User.diamonds);
		Game.AssertNoException();
	}
}
