using System;
using UnityEngine;
using Xunit;

public class ExtraTests
{
	static void Boot()
	{
		Game.Boot();
		Game.User.user_id = "extra" + Guid.NewGuid().ToString("N");
	}

	// Job 20: short of diamonds says 1003; a draw pays the price, spins to the drawn prize's slot and adds the prize.
	[Fact]
	public void TurnTableDrawSpinsToPrizeAndAddsIt()
	{
		Boot();
		GameData.turnTableJsonNode = null;
		GameData.turnTableIndexs.Clear();
		Game.User.diamonds = 5;
		var sent = Game.Listen("consume", "out_panel");
		Game.ServerDown(() => { Game.Send("turn_table", true); Game.Tick(0.5f); }); // with the server down the table opens the break panel
		Assert.True(UILayer.dicPanels.ContainsKey("ConnectionBreakPanel"));
		Game.Send("turn_table", false);
		Game.Tick(0.1f);

		Game.Send("turn_table", true);
		Game.Tick(0.5f);
		TurnTableScript table = Game.Panel<TurnTableScript>("TurnTable");
		Assert.Equal("20", table.priceCount.text);
		Game.Call(table, "startDraw");
		Assert.Equal("out_panel", Assert.Single(sent).Name);
		Assert.Equal(I18N.text(1003), Game.Panel<OutPanelScript>("OutPanel").infoLabel.text);
		table.close();
		Game.Tick(0.1f);

		Game.User.diamonds = 50;
		sent.Clear();
		Game.Send("turn_table", true);
		table = Game.Panel<TurnTableScript>("TurnTable");
		Assert.Equal("50", table.myCurrency.text);
		Game.Call(table, "startDraw");
		Game.Tick(0.2f);
		Assert.True(table.rt.enabled);
		Assert.False(table.startBtn.isEnabled);
		Game.Tick(10f);
		Assert.False(table.rt.enabled);
		Assert.True(table.startBtn.isEnabled);
		Assert.Equal("30", table.priceCount.text);
		Assert.Equal("consume", Assert.Single(sent).Name);
		int gain = Game.User.diamonds - 30 + Game.User.tickets;
		int slot = Mathf.RoundToInt((360 - table.rt.transform.localEulerAngles.z) / 45) % 8;
		Assert.Equal(gain, table.tableRewardsTran[slot].GetComponentInChildren<TableRewards>().userItem.num);
		table.close();
		Game.Tick(0.1f);
		Game.Send("turn_table", true);
		Game.Tick(0.5f);
		table = Game.Panel<TurnTableScript>("TurnTable");
		Assert.Equal("30", table.priceCount.text); // reopened, the table shows the draw's new price

		Game.User.user_id = "extra" + Guid.NewGuid().ToString("N"); // the server has spent this player's diamonds: it refuses the draw
		HttpResponse.sendByJava("userDatas/updateDiamonds.html", json => { }, "userId=" + Game.User.user_id, "diamonds=100");
		Game.Tick(0.2f);
		Game.Call(table, "startDraw");
		Game.Tick(0.2f);
		Assert.Equal(I18N.text(1003), Game.Panel<OutPanelScript>("OutPanel").infoLabel.text);
		Assert.True(table.startBtn.isEnabled);
		Assert.True(table.closeBtn.activeSelf);
		Game.AssertNoException();
	}

	// Job 21: the rank list shows the player's nickname and best score; changeName saves a new nickname.
	[Fact]
	public void RankListShowsPlayerAndChangeNameSavesNickname()
	{
		Boot();
		UILayer.addPanel("prefabs/Strength");
		Game.User.scores = 1234;

		Game.Send("rank_list", true);
		Game.Tick(0.1f);
		RankListScript rank = Game.Panel<RankListScript>("RankList");
		Assert.Equal("", rank.mineInfo.name.text);
		Assert.Equal("1234", rank.mineInfo.score.text);
		Assert.True(UILayer.dicPanels["BlackBoard"].activeSelf);

		rank.editName();
		Game.Tick(0.1f);
		InputNicknamePanelScript input = Game.Panel<InputNicknamePanelScript>("InputNicknamePanel");
		Assert.Equal(I18N.text(1258), input.inputName.label.text);
		input.inputName.value = "Nemo";
		int strength = Game.User.strength;
		input.changeName();
		Game.Tick(3f);
		Assert.Equal(strength - 20, Game.User.strength); // the change starts the endless run
		Assert.True(UILayer.dicPanels.ContainsKey("GamePlay"));
		Assert.False(UILayer.dicPanels.ContainsKey("InputNicknamePanel"));
		Assert.Contains("\"nickname\":\"Nemo\"", PlayerPrefs.GetString("user"));

		Game.Send("rank_list", true);
		Game.Tick(0.1f);
		Assert.Equal("Nemo", Game.Panel<RankListScript>("RankList").mineInfo.name.text);
		Game.AssertNoException();
	}

	// Job 22: the notice panel shows the shipped notice (json/notice); closing it marks today's auto sign-in.
	[Fact]
	public void NoticePanelShowsNoticeAndCloseMarksToday()
	{
		Boot();
		Game.Send("notice_panel", true);
		Game.Tick(0.1f);
		NoticePanelScript notice = Game.Panel<NoticePanelScript>("NoticePanel");
		Assert.Equal("Welcome aboard", notice.title.text);
		Assert.Equal("Six levels of stars and fish are open.\nSign in every day for diamonds, tickets and fish.", notice.text.text);
		Assert.Equal("Play", notice.buttonText.text);
		Assert.Equal("https://example.com/fish-and-bubbles", notice.link);
		Assert.Equal(new[] { false, true }, new[] { notice.imgs[0].activeSelf, notice.imgs[1].activeSelf }); // the English image

		string today = DateTime.Now.ToString("yyyyMMdd");
		Assert.Equal(0, PlayerPrefs.GetInt(today));
		Game.Call(notice, "close");
		Game.Tick(0.1f);
		Assert.False(UILayer.dicPanels.ContainsKey("NoticePanel"));
		Assert.Equal(1, PlayerPrefs.GetInt(today));
		Game.AssertNoException();
	}

	// Job 23: a run opens the bubble choice; three turns of the round (45° each) bring bubble 5 (double score) to its front, which
	// picks it; unlocking it costs 100 diamonds (1003 when short); choosing it sets its skill flags and "playBubble".
	[Fact]
	public void TurningTheRoundUnlocksAndPicksABubble()
	{
		Boot();
		GameData.gameModelLimit = true;
		var sent = Game.Listen("out_panel", "consume", "choose_bubble");

		Game.Send("game_start");
		Game.Tick(3f);
		ChooseBubble chooser = Game.Panel<GamePlayScript>("GamePlay").bubblesParent.GetComponent<ChooseBubble>();
		RoundCtrl front = chooser.GetComponentInChildren<RoundCtrl>();
		Assert.Equal(I18N.text(ViewConstants.bubbleNameLabels[2]), chooser.bubbleTitle.text);
		Game.Call(chooser, "OnDrag", new DragGesture { DeltaMove = new Vector2(-2025, 0) });
		Vector3 at = GameMain.currentCamera.WorldToScreenPoint(front.transform.position);
		Assert.InRange(Vector3.Distance(GameMain.currentCamera.WorldToScreenPoint(chooser.bubbles[5].transform.position), at), 0, 6);
		Game.Call(front, "OnTriggerEnter", chooser.bubbles[5].GetComponent<Collider>());
		Game.Tick(0.6f);
		Assert.Equal(5, chooser.currentBubble);
		Assert.True(chooser.infoPanel.gameObject.activeSelf);
		Assert.Equal("100", chooser.bubblePrice.text);
		Assert.Equal(I18N.text(ViewConstants.bubbleNameLabels[5]), chooser.bubbleTitle.text);

		Game.User.diamonds = 40;
		Game.Call(chooser, "unLock");
		Assert.Equal(I18N.text(1003), Game.Panel<OutPanelScript>("OutPanel").infoLabel.text);
		Game.User.diamonds = 100;
		Game.Call(chooser, "unLock");
		Game.Tick(0.2f);
		Assert.Equal(0, Game.User.diamonds);
		Assert.Equal("1", PlayerPrefs.GetString("isLockBubble5"));
		Assert.False(chooser.infoPanel.GetComponent<BubbleIsLock>().button.activeSelf);

		Game.Call(chooser, "chooseBubble", chooser.goButton.gameObject);
		Assert.Equal(5, PlayerPrefs.GetInt("playBubble"));
		Assert.True(GameData.isPassiveSkill && BuffData.isDoubleScore);
		Assert.Equal(new[] { "out_panel", "consume", "choose_bubble" }, sent.ConvertAll(n => n.Name));
		Assert.Same(chooser.bubbles[5], sent[2].Body);
		Assert.False(chooser.goButton.gameObject.activeSelf);
		Game.AssertNoException();
	}
}
