using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class FishTests
{
	// The map the backpack, book and breeding panels open over.
	static void BootToMap()
	{
		Game.Boot();
		Game.Send("main_map", new object[] { true, null });
		Game.Tick(0.1f);
	}

	static void Own(int type, string style, int num)
	{
		Game.Data.userItemsDic[style] = new UserItems { item_type = type, item_style = style, num = num };
	}

	static List<PropCol> Cells(string panel)
	{
		return UILayer.dicPanels[panel].GetComponentsInChildren<PropCol>(true).Where(p => p.userItem != null).ToList();
	}

	// Job 16: the backpack lists fish, rubbish and props by tab; tapping opens their info; a reward box gives 1-10 tickets and stays opened after a restart.
	[Fact]
	public void BackpackTabsOpenInfoAndRewardBoxGivesTickets()
	{
		BootToMap();
		Own(1, "fish_1", 2);
		Own(2, "laji_3", 1);
		Own(100, "shandianqiu", 1);
		Own(50, "i_i50_c1", 1);

		UILayer.dicPanels["MainButtons"].SendMessage("package");
		Game.Tick(0.3f);
		ChoosePropScript backpack = Game.Panel<ChoosePropScript>("ChooseProp");
		PropCol fish = Cells("ChooseProp").Single();
		Assert.Equal("x2", fish.num.text);
		fish.gameObject.SendMessage("OnClick");
		Assert.Equal("Clownfish", Game.Panel<TujianInfo>("TujianInfo").fishName.text);

		Game.Call(backpack, "rubbishTag", new GameObject());
		Game.Tick(0.3f);
		Cells("ChooseProp").Single().gameObject.SendMessage("OnClick");
		Assert.Equal("Plastic Bottle No.3", Game.Panel<RubbishInfo>("RubbishInfo").name.text);

		Game.Call(backpack, "propTag", new GameObject());
		Game.Tick(0.3f);
		List<PropCol> props = Cells("ChooseProp");
		Assert.Equal(2, props.Count);
		props.First(p => p.userItem.item_style == "shandianqiu").gameObject.SendMessage("OnClick");
		Assert.Equal("Lightning Ball", Game.Panel<PropInfoScript>("PropInfo").propc.name.text);

		props.First(p => p.userItem.item_type == 50).gameObject.SendMessage("OnClick");
		Game.Call(Game.Panel<OpenRewardBoxScript>("OpenRewardBox"), "openBox");
		Game.Tick(1.2f);
		Assert.InRange(Game.User.tickets, 1, 10);
		Assert.Equal(0, Game.Data.userItemsDic["i_i50_c1"].num);
		Assert.False(UILayer.dicPanels.ContainsKey("OpenRewardBox"));
		Assert.True(UILayer.dicPanelList["GetFishPanel"][0].activeSelf);
		new MainFacade();
		Assert.Equal(0, Game.Data.userItemsDic["i_i50_c1"].num);
		Game.AssertNoException();
	}

	// Job 17: the fish book shows 25 fish a page with got/new marks; a tap clears "new" and opens the fish's info; the rubbish tab shows 20 a page.
	[Fact]
	public void FishBookPagesMarksAndTapOpensInfo()
	{
		BootToMap();
		Own(1, "fish_2", 1);
		PlayerPrefs.SetInt("fishtujianfish_2", 1);
		Own(2, "laji_3", 1);
		List<PureMVC.Interfaces.INotification> clicks = Game.Listen("tujian_click");

		Game.Send("tujian_panel", true);
		Game.Tick(0.3f);
		TujianPanelScript panel = Game.Panel<TujianPanelScript>("TujianPanel");
		Assert.Equal("30", panel.allNum.text);
		Assert.Equal("1", panel.unLockFish.text);
		List<ItemFish> fishes = UILayer.dicPanels["TujianPanel"].GetComponentsInChildren<ItemFish>().ToList();
		Assert.Equal(25, fishes.Count);
		ItemFish got = fishes.Single(f => f.userItems != null);
		Assert.Equal("2", got.NoFish.text);
		Assert.True(got.isNew.activeSelf);

		got.gameObject.SendMessage("OnClick");
		Game.Tick(0.3f);
		Assert.Single(clicks);
		Assert.False(got.isNew.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("fishtujianfish_2"));
		Assert.Equal("Blue Tang", Game.Panel<TujianInfo>("TujianInfo").fishName.text);

		panel.downTujian();
		Game.Tick(0.3f);
		Assert.Equal("2", panel.currentPageLabel.text);
		Assert.Equal(5, UILayer.dicPanels["TujianPanel"].GetComponentsInChildren<ItemFish>().Length);

		Game.Call(panel, "showRubbish");
		Game.Tick(0.3f);
		Assert.Empty(UILayer.dicPanels["TujianPanel"].GetComponentsInChildren<ItemFish>());
		ItemRubbish[] rubbish = UILayer.dicPanels["TujianPanel"].GetComponentsInChildren<ItemRubbish>();
		Assert.Equal(20, rubbish.Length);
		rubbish.Single(r => r.userItems != null).gameObject.SendMessage("OnClick");
		Assert.Equal("Plastic Bottle No.3", Game.Panel<RubbishInfo>("RubbishInfo").name.text);
		panel.downTujian(); // a swipe on the rubbish tab turns the rubbish page
		Game.Tick(0.3f);
		Assert.Equal(21, UILayer.dicPanels["TujianPanel"].GetComponentsInChildren<ItemRubbish>().Min(r => r.rubbishId));
		Game.AssertNoException();
	}

	// Job 17: a rubbish card opened and closed before any fish card leaves the book open.
	[Fact]
	public void FishBookClosesRubbishInfoBeforeAnyFishCard()
	{
		BootToMap();
		Own(2, "laji_3", 1);
		Game.Send("tujian_panel", true);
		Game.Tick(0.3f);
		Game.Call(Game.Panel<TujianPanelScript>("TujianPanel"), "showRubbish");
		Game.Tick(0.3f);
		UILayer.dicPanels["TujianPanel"].GetComponentsInChildren<ItemRubbish>().Single(r => r.userItems != null).gameObject.SendMessage("OnClick");
		Game.Call(Game.Panel<RubbishInfo>("RubbishInfo"), "close");
		Game.Tick(0.3f);
		Assert.False(UILayer.dicPanels.ContainsKey("RubbishInfo"));
		Assert.True(UILayer.dicPanels.ContainsKey("TujianPanel"));
		Game.AssertNoException();
	}

	// Job 18: breeding opens its panel; choosing a parent lists the owned fish of that sex and sends the chosen one, or says there is none.
	[Fact]
	public void BreedingChoosesParentOfSexOrSaysNone()
	{
		BootToMap();
		Own(1, "fish_1", 1);
		Own(1, "fish_3", 2);
		Own(1, "fish_4", 0);
		List<PureMVC.Interfaces.INotification> chosen = Game.Listen("choose_prop");

		Game.Send("breeding", true);
		Assert.True(UILayer.dicPanels.ContainsKey("BreedingPanel"));
		Game.Send("choose_tujian", new object[] { true, ChooseTuJianType.HE });
		Game.Tick(0.3f);
		ChooseTujianScript chooser = Game.Panel<ChooseTujianScript>("ChooseTujian");
		List<PropCol> males = Cells("ChooseTujian");
		Assert.Equal(new[] { "fish_1", "fish_3" }, males.Select(c => c.userItem.item_style).OrderBy(x => x));
		males.First(c => c.userItem.item_style == "fish_3").gameObject.SendMessage("OnClick");
		Assert.True(chooser.chooseBtn.isEnabled);
		Game.Call(chooser, "choose");
		Assert.Equal("fish_3", ((UserItems)chosen.Single().Body).item_style);
		Assert.False(UILayer.dicPanels.ContainsKey("ChooseTujian"));

		Game.Send("choose_tujian", new object[] { true, ChooseTuJianType.TA });
		Game.Tick(0.3f);
		Assert.Equal(I18N.text(1250), Game.Panel<OutPanelScript>("OutPanel").infoLabel.text);
		Assert.Empty(Cells("ChooseTujian"));
		Game.AssertNoException();
	}

	// Job 19: a code costs 10 diamonds and a fish, is shown and copied, listed 3 a page, and redeemed for the fish, whose panel closes
	// through its photo; a bad code is refused.
	[Fact]
	public void FishCodeCreatedListedCopiedAndRedeemed()
	{
		BootToMap();
		Own(1, "fish_5", 4);
		Game.Send("create_code_panel", new object[] { true, 5 });
		Game.Tick(0.1f);
		for (int i = 0; i < 4; i++)
		{
			Game.Call(Game.Panel<CreateCodePanel>("CreateCodePanel"), "getCode");
			Game.Tick(0.1f);
		}
		Assert.Equal(60, Game.User.diamonds);
		Assert.Equal(0, Game.Data.userItemsDic["fish_5"].num);
		Assert.Equal(I18N.text(1251), Game.Panel<OutPanelScript>("OutPanel").infoLabel.text);
		string code = Game.Panel<GetCodePanelScript>("GetCodePanel").code.text;
		Game.Call(Game.Panel<GetCodePanelScript>("GetCodePanel"), "copy");
		Assert.Equal(code, WapsUnitySDK.copiedText);
		Game.User.diamonds = 5;
		Game.Call(Game.Panel<CreateCodePanel>("CreateCodePanel"), "getCode");
		Assert.Equal(I18N.text(1003), Game.Panel<OutPanelScript>("OutPanel").infoLabel.text);

		Game.Send("fishescodes_panel", true);
		Game.Tick(0.5f);
		FishCodePanelScript codes = Game.Panel<FishCodePanelScript>("FishesCodePanel");
		Assert.Equal(3, UILayer.dicPanels["FishesCodePanel"].GetComponentsInChildren<FishInfo>().Length);
		codes.pageDown();
		Game.Tick(0.3f);
		FishInfo last = UILayer.dicPanels["FishesCodePanel"].GetComponentsInChildren<FishInfo>().Single();
		Assert.Equal("No.5", last.fishId.text);
		last.gameObject.SendMessage("OnClick");
		Assert.Equal(last.fish_code.text, WapsUnitySDK.copiedText);

		Game.Send("input_code", true);
		InputCodePanelScript input = Game.Panel<InputCodePanelScript>("InputCodePanel");
		input.inputInfo.value = "WRONG";
		Game.Call(input, "get");
		Game.Tick(0.1f);
		Assert.Equal(I18N.text(1134), Game.Panel<OutPanelScript>("OutPanel").infoLabel.text);
		input.inputInfo.value = code;
		Game.Call(input, "get");
		Game.Tick(0.1f);
		Game.Call(input, "openBottle", input.bottle);
		Assert.Equal(1, Game.Data.userItemsDic["fish_5"].num);
		GetFishPanelScript got = UILayer.dicPanelList["GetFishPanel"][0].GetComponent<GetFishPanelScript>();
		Assert.Equal("fish_5", got.getReward.fishSprite.spriteName);
		Assert.False(got.closeBtn.activeSelf);
		got.getReward.fishSprite.gameObject.SendMessage("OnClick"); // its photo: the shutter, the flash, the album, then the panel closes
		Game.Tick(5f);
		Assert.False(UILayer.dicPanelList.ContainsKey("GetFishPanel"));
		Assert.False(UILayer.dicPanels.ContainsKey("InputCodePanel"));
		Game.AssertNoException();
	}
}
