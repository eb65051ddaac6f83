using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
	// A wired part of a prefab (placed like a prefab, then put under its parent).
	static GameObject Part(GameObject parent, string name, params Type[] scripts)
	{
		GameObject go = Game.Prefab("parts/" + Guid.NewGuid().ToString("N"), scripts);
		go.name = name;
		go.transform.parent = parent.transform;
		return go;
	}

	// The GamePlay prefab (item templates, the bubble choice with one bubble) and the panels of a run.
	static void PlaceGamePlay()
	{
		GamePlayScript gp = Game.Prefab("prefabs/GamePlay", typeof(GamePlayScript)).GetComponent<GamePlayScript>();
		Part(gp.boss1, "Effect");
		Part(gp.boss2, "Effect");
		for (int i = 0; i < 7; i++)
		{
			gp.fishTemp[i] = Part(gp.gameObject, "fishTemp" + i, typeof(ItemCtrl));
			gp.fishTemp[i].SetActive(false);
			gp.fishTemp[i].AddComponent<TweenPosition>();
			gp.fishTemp[i].GetComponent<ItemCtrl>().item = Part(gp.fishTemp[i], "item", typeof(ItemView), typeof(SphereCollider)).transform;
			gp.fishTemp[i].GetComponent<ItemCtrl>().effect.SetActive(false);
		}
		gp.initBg = Part(gp.gameObject, "initBg", typeof(CatPump));
		ChooseBubble choose = Part(gp.bubbleView.gameObject, "Bubbles", typeof(ChooseBubble), typeof(TweenPosition)).GetComponent<ChooseBubble>();
		gp.bubblesParent = choose.transform;
		choose.bubbleRound.gameObject.AddComponent<UIPanel>();
		GameObject holder = Part(choose.gameObject, "holder2");
		holder.AddComponent<BubbleAnimation>();
		BubbleCtrl ctrl = Part(holder, "bubble", typeof(BubbleCtrl), typeof(SphereCollider), typeof(BubbleSkills)).GetComponent<BubbleCtrl>();
		ctrl.bubbleView.gameObject.AddComponent<BubbleAnimation>();
		ctrl.comboCompoment = Part(ctrl.gameObject, "combo", typeof(ComboView));
		ctrl.comboCompoment.SetActive(false);
		ctrl.comboCompoment.GetComponent<ComboView>().flyStars.AddComponent<TweenPosition>();
		foreach (GameObject face in ctrl.faceScript.normalFaces.Concat(ctrl.faceScript.winkFaces)) face.AddComponent<UISpriteAnimation>();
		choose.bubbles[2] = ctrl.gameObject;

		InGameUIScript ui = Game.Prefab("prefabs/InGameUI", typeof(InGameUIScript)).GetComponent<InGameUIScript>();
		ui.skillButton.AddComponent<UIButton>();
		ui.skillButton.AddComponent<TweenPosition>();
		ui.setButton2.AddComponent<TweenPosition>();
		Game.Prefab("prefabs/LoadingPanel", typeof(LoadingLabelAni));
		Game.Prefab("prefabs/InGameStatis", typeof(InGameStatisScript)).GetComponent<InGameStatisScript>().fiyShellClone.AddComponent<TweenPosition>();
		Game.Prefab("prefabs/PassLevel", typeof(PassLevelScript));
		StrengthScript strength = Game.Prefab("prefabs/Strength", typeof(StrengthScript)).GetComponent<StrengthScript>();
		strength.strengthPoint.gameObject.AddComponent<Animator>();
		strength.ridAnimation.AddComponent<TweenPosition>();
		Game.Prefab("prefabs/RankList", typeof(RankListScript));
		Game.Prefab("prefabs/Settlement", typeof(SettlementScript));
	}

	// Boots, places the run's prefabs, starts a run by start() and picks the bubble; returns the run's GamePlay.
	static GamePlayScript StartRun(Action start)
	{
		Game.Boot();
		PlaceGamePlay();
		GameData.isNewPlayer = false;
		start();
		Game.Tick(3f);
		GamePlayScript gp = Game.Panel<GamePlayScript>("GamePlay");
		ChooseBubble choose = gp.bubblesParent.GetComponent<ChooseBubble>();
		Game.Call(choose, "chooseBubble", choose.goButton.gameObject);
		Game.Tick(1f);
		return gp;
	}

	static GamePlayScript StartLevel(int level)
	{
		return StartRun(() => { GameData.gameModelLimit = false; GameData.currentGameLevel = level; Game.Send("game_start"); });
	}

	// The bubble meets an item (the engine's trigger).
	static void Hit(GamePlayScript gp, ItemView item)
	{
		Game.Call(gp.GetComponentInChildren<BubbleCtrl>(), "OnTriggerEnter", item.GetComponent<Collider>());
	}

	// Job 6: a level: GameStartCommand builds it, the bubble eats its stars and shell, PassLevel rewards.
	[Fact]
	public void LevelRunEatsStarsScoresAndPassesWithReward()
	{
		GamePlayScript gp = StartLevel(1);
		var sent = Game.Listen("score_add", "complete_level", "game_over_level");
		Game.Call(gp.bubbleView, "OnDrag", new DragGesture { DeltaMove = new Vector2(-1000, 0) });
		Assert.Equal(-240f, gp.bubbleView.transform.localPosition.x);
		int combo = 0;
		string last = null;
		var expected = new List<int>();
		for (int g = 1; g <= 3; g++)
		{
			Game.Send("item_stage_change", true);
			Game.Tick(0.1f);
			foreach (ItemView item in gp.fishParentTran.transform.Find("Level" + g).GetComponentsInChildren<ItemView>().Where(i => i.itemType != "k"))
			{
				if (item.itemType == "r")
				{
					expected.Add(20 * (combo = item.style.spriteName == last ? combo + 1 : 1));
					last = item.style.spriteName;
				}
				Hit(gp, item);
			}
		}
		Assert.Equal(expected, sent.Where(n => n.Name == "score_add").Select(n => (int)n.Body));
		Assert.Equal(11, expected.Count);
		Assert.Equal(3, GameData.evaluation);
		Assert.Contains(sent, n => n.Name == "game_over_level");
		Game.Tick(1.5f);
		PassLevelScript pass = Game.Panel<PassLevelScript>("PassLevel");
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

	// Job 6: a jellyfish takes the bubble's last HP: the revive panel is asked for.
	[Fact]
	public void JellyfishTakesLastHpAndAsksRevive()
	{
		GamePlayScript gp = StartLevel(1);
		var sent = Game.Listen("revice_panel");
		Game.Send("item_stage_change", true);
		Game.Send("item_stage_change", true);
		Game.Tick(0.1f);
		Hit(gp, gp.fishParentTran.transform.Find("Level2").GetComponentsInChildren<ItemView>().Single(i => i.itemType == "k"));
		Assert.Equal(0, BuffData.HP);
		Assert.Single(sent);
		Assert.True(UILayer.dicPanels.ContainsKey("NoClick"));
		Game.AssertNoException();
	}

	// Job 7: endless: the rank list's start costs 20 strength; limit groups, a reward box at 3000 points; game_over settles best and tickets, submits the score.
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
			Game.Call(Game.Panel<StrengthScript>("Strength"), "lightEnd");
		});
		Assert.Equal(strength - 20, Game.User.strength);
		Assert.True(GameData.gameModelLimit);
		Game.Send("item_stage_change", true);
		Game.Tick(0.1f);
		foreach (ItemView star in gp.fishParentTran.transform.Find("Level-limit").GetComponentsInChildren<ItemView>().Where(i => i.itemType == "r"))
			Hit(gp, star);
		Game.Send("score_add", 3000);
		Game.Tick(0.1f);
		Hit(gp, gp.fishParentTran.transform.Find("woodReward").GetComponentInChildren<ItemView>());
		Assert.Equal(1, Game.Data.userItemsDic["i_i50_c1"].num);
		int scores = InGameStatisScript.currentScore;
		Assert.True(scores >= 3040);
		Assert.Equal(scores.ToString(), Game.Panel<InGameStatisScript>("InGameStatis").score.text);

		int tickets = Game.User.tickets;
		Game.Send("game_over", gp.GetComponentInChildren<BubbleCtrl>().gameOver());
		Game.Tick(1.5f);
		SettlementScript settlement = Game.Panel<SettlementScript>("Settlement");
		Assert.Equal("NEW BEST", settlement.bestLabel.text);
		Assert.Equal(scores, Game.User.scores);
		Assert.Equal(tickets + scores / 10, Game.User.tickets);
		Game.Call(settlement, "share", settlement.gameObject);
		Game.Tick(2.5f);
		Assert.Contains(scores.ToString(), GameMain.weibo.GetComponent<Weibo>().lastShareText);
		Game.Call(settlement, "tijiao");
		Game.Tick(0.5f);
		Assert.Contains("comitScores.html?userId=" + Game.User.user_id + "&scores=" + scores, (string)HttpResponse.lastRequest[0]);
		Assert.False(InGameUIScript.isInGamePlay);
		Game.AssertNoException();
	}

	// Job 8: the pause button opens SetPanel and stops the fingers; game_pause false resumes through to_revive false.
	[Fact]
	public void PauseOpensSetPanelAndResumeGoesOn()
	{
		GamePlayScript gp = StartLevel(1);
		Part(Game.Prefab("prefabs/SetPanel"), "board", typeof(TweenPosition));
		UILayer.removePanel("SetPanel");
		UILayer.addPanelSyn("prefabs/SetPanel").SetActive(false);
		var sent = Game.Listen("to_revive");
		Game.Panel<InGameUIScript>("InGameUI").setButton2.SendMessage("OnClick");
		Assert.True(UILayer.dicPanels["SetPanel"].activeSelf);
		Assert.True(GameMain.isPause);
		Game.Call(gp.bubbleView, "OnDrag", new DragGesture { DeltaMove = new Vector2(-1000, 0) });
		Assert.Equal(0f, gp.bubbleView.transform.localPosition.x);

		Game.Send("game_pause", false);
		Assert.False((bool)sent.Single().Body);
		Game.Tick(0.5f);
		Assert.False(UILayer.dicPanels["SetPanel"].activeSelf);
		Assert.False(UILayer.dicPanels.ContainsKey("NoClick"));
		Assert.False(GameMain.isPause);
		Assert.True(GameMain.isFinger && GameMain.isUseReturnBtn);
		Game.AssertNoException();
	}

	// Job 10: the lightning skill uses a backpack shandianqiu, then 5 diamonds (price doubles), then says too few diamonds; use_skill clears the items.
	[Fact]
	public void LightningUsesBackpackThenDiamondsAndClearsItems()
	{
		GamePlayScript gp = StartLevel(1);
		Game.Send("item_stage_change", true);
		Game.Tick(0.1f);
		gp.fishParentTran.transform.Find("Level1").localPosition = new Vector3(-360, 0, 0); // scrolled into view
		Game.Prefab("prefabs/OutPanel", typeof(OutPanelScript));
		Game.Data.userItemsDic["shandianqiu"] = new UserItems { item_style = "shandianqiu", num = 1 };
		Game.User.diamonds = 12;
		var sent = Game.Listen("use_skill", "out_panel");
		InGameUIScript ui = Game.Panel<InGameUIScript>("InGameUI");
		ui.skillButton.SendMessage("OnClick");
		Assert.Equal(0, Game.Data.userItemsDic["shandianqiu"].num);
		Assert.All(gp.fishParentTran.transform.Find("Level1").GetComponentsInChildren<ItemCtrl>(), i => Assert.True(i.effect.activeSelf && !i.item.gameObject.activeSelf));
		Game.Tick(0.6f);
		ui.skillButton.SendMessage("OnClick");
		Assert.Equal(7, Game.User.diamonds);
		Assert.Equal("10", ui.diamondsLabel.text);
		Game.Call(ui, "useSkill", ui.skillButton);
		Assert.Equal(new[] { "use_skill", "use_skill", "out_panel" }, sent.Select(n => n.Name));
		Assert.Equal(I18N.text(1003), Game.Panel<OutPanelScript>("OutPanel").infoLabel.text);
		Assert.Equal(7, Game.User.diamonds);
		Game.AssertNoException();
	}
}
