using System;
using UnityEngine;
using Xunit;

public class ExtraTests
{
	static void Boot()
	{
		Game.Boot();
		Game.User.user_id = "extra" + Guid.NewGuid().ToString("N");
		Game.Prefab("prefabs/OutPanel", typeof(OutPanelScript));
	}

	// Job 20: short of diamonds says 1003; a draw pays the price, spins to the drawn prize's slot and adds the prize.
	[Fact]
	public void TurnTableDrawSpinsToPrizeAndAddsIt()
	{
		Boot();
		GameData.turnTableJsonNode = null;
		GameData.turnTableIndexs.Clear();
		GameObject prefab = Game.Prefab("prefabs/TurnTable", typeof(TurnTableScript));
		TurnTableScript template = prefab.GetComponent<TurnTableScript>();
		for (int i = 0; i < 8; i++)
		{
			template.tableRewardsTran[i] = new GameObject("slot" + i);
			template.tableRewardsTran[i].transform.SetParent(prefab.transform, false);
			template.tableRewardsTran[i].transform.localRotation = Quaternion.Euler(0, 0, i * 45);
		}
		template.tableItem = Game.Prefab("prefabs/TableItem", typeof(TableRewards));
		Game.User.diamonds = 5;
		var sent = Game.Listen("consume", "out_panel");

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
		Game.AssertNoException();
	}

	// Job 21: the rank list shows the player's nickname and best score; changeName saves a new nickname.
	[Fact]
	public void RankListShowsPlayerAndChangeNameSavesNickname()
	{
		Boot();
		Game.Prefab("prefabs/RankList", typeof(RankListScript));
		UIInput field = Game.Prefab("prefabs/InputNicknamePanel", typeof(InputNicknamePanelScript)).GetComponent<InputNicknamePanelScript>().inputName;
		field.label = field.gameObject.AddComponent<UILabel>();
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
		input.changeName();
		input.close();
		Game.Call(rank, "close");
		Game.Tick(0.1f);
		Assert.False(UILayer.dicPanels.ContainsKey("InputNicknamePanel"));
		Assert.Contains("\"nickname\":\"Nemo\"", PlayerPrefs.GetString("user"));

		Game.Send("rank_list", true);
		Game.Tick(0.1f);
		Assert.Equal("Nemo", Game.Panel<RankListScript>("RankList").mineInfo.name.text);
		Game.AssertNoException();
	}

	// Job 22: the notice panel shows the NoticeModel's notice; closing it marks today's auto sign-in.
	[Fact]
	public void NoticePanelShowsNoticeAndCloseMarksToday()
	{
		Boot();
		Game.Prefab("prefabs/NoticePanel", typeof(NoticePanelScript));
		NoticeModel model = (NoticeModel)MainFacade.instance.RetrieveProxy(NoticeModel.NoticeModel_PROXY);
		model.title = "New fish";
		model.text = "Ten new fish\nto catch";
		model.button = "Go";
		model.link = "http://example.com/";

		Game.Send("notice_panel", true);
		Game.Tick(0.1f);
		NoticePanelScript notice = Game.Panel<NoticePanelScript>("NoticePanel");
		Assert.Equal("New fish", notice.title.text);
		Assert.Equal("Ten new fish\nto catch", notice.text.text);
		Assert.Equal("Go", notice.buttonText.text);
		Assert.Equal("http://example.com/", notice.link);

		string today = DateTime.Now.ToString("yyyyMMdd");
		Assert.Equal(0, PlayerPrefs.GetInt(today));
		Game.Call(notice, "close");
		Game.Tick(0.1f);
		Assert.False(UILayer.dicPanels.ContainsKey("NoticePanel"));
		Assert.Equal(1, PlayerPrefs.GetInt(today));
		Game.AssertNoException();
	}

	// Job 23: unlocking a bubble costs 100 diamonds (1003 when short); choosing it sets its skill flags and "playBubble".
	[Fact]
	public void ChooseBubbleUnlocksForDiamondsAndPicksBubble()
	{
		Boot();
		GameObject prefab = Game.Prefab("prefabs/ChooseBubble", typeof(ChooseBubble), typeof(TweenPosition));
		ChooseBubble template = prefab.GetComponent<ChooseBubble>();
		foreach (GameObject b in template.bubbles) { b.AddComponent<BoxCollider>(); b.AddComponent<BubbleSkills>(); }
		template.bubbles[2].GetComponent<BubbleSkills>().skillType = BubbleSkills.bubbleType.clear;
		template.bubbleRound.gameObject.AddComponent<UIPanel>();
		GameObject lockButton = new GameObject("lock");
		lockButton.transform.SetParent(template.infoPanel.transform, false);
		template.infoPanel.gameObject.AddComponent<BubbleIsLock>().button = lockButton;
		GameData.isPassiveSkill = BuffData.isLucky = false;
		var sent = Game.Listen("out_panel", "consume", "choose_bubble");

		ChooseBubble chooser = ((GameObject)UnityEngine.Object.Instantiate(prefab, GameMain._uiRoot)).GetComponent<ChooseBubble>();
		Game.Tick(2f);
		Assert.True(chooser.infoPanel.gameObject.activeSelf);
		Assert.Equal("100", chooser.bubblePrice.text);
		Assert.Equal(I18N.text(ViewConstants.bubbleNameLabels[2]), chooser.bubbleTitle.text);

		Game.User.diamonds = 40;
		Game.Call(chooser, "unLock");
		Assert.Equal(I18N.text(1003), Game.Panel<OutPanelScript>("OutPanel").infoLabel.text);
		Game.User.diamonds = 100;
		Game.Call(chooser, "unLock");
		Game.Tick(0.2f);
		Assert.Equal(0, Game.User.diamonds);
		Assert.Equal("1", PlayerPrefs.GetString("isLockBubble2"));
		Assert.False(chooser.infoPanel.GetComponent<BubbleIsLock>().button.activeSelf);

		Game.Call(chooser, "chooseBubble", chooser.goButton.gameObject);
		Assert.Equal(2, PlayerPrefs.GetInt("playBubble"));
		Assert.True(GameData.isPassiveSkill && BuffData.isLucky);
		Assert.Equal(new[] { "out_panel", "consume", "choose_bubble" }, sent.ConvertAll(n => n.Name));
		Assert.Same(chooser.bubbles[2], sent[2].Body);
		Assert.False(chooser.goButton.gameObject.activeSelf);
		Game.AssertNoException();
	}
}
