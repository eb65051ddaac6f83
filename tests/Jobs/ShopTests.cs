using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	static Transform[] Children(GameObject go) { return go.transform.Cast<Transform>().ToArray(); }

	// Job 15: gift bags by pay type in pages of 6, a discounted one with its former price; buying deducts the price and adds the items,
	// then another bag can be chosen and bought; too little -> out_panel.
	[Fact]
	public void GiftBagsArePagedAndBuyingAddsItemsOrSaysTooFewDiamonds()
	{
		Game.Boot();
		Game.Send("shop_panel", new object[] { true, 0 });
		Game.Tick(0.5f);
		ShopPanelScript shop = Game.Panel<ShopPanelScript>("ShopPanel");
		GiftBagObj[] page = Children(Children(shop.giftParent).Last().gameObject).Select(t => t.GetComponent<GiftBagObj>()).ToArray();
		Assert.Equal(new[] { 2, 3, 4, 5, 6, 7 }, page.Select(g => g.giftId));
		Assert.Equal("40", page[0].price.text);
		Assert.False(page[0].discountObj.activeSelf);
		Assert.True(page[1].discountObj.activeSelf);
		Assert.Equal("75", page[1].discount.text);
		Assert.False(shop.up.activeSelf);
		Assert.True(shop.down.activeSelf);

		Game.Data.userItemsDic.Clear();
		shop.selectWare(page[0].gameObject);
		Game.Tick(1f); // the buy panel slides in: then another bag can be chosen
		Game.Call(shop, "buy");
		Assert.Equal(60, Game.User.diamonds);
		Assert.Equal(2, Game.Data.userItemsDic["shandianqiu"].num);
		Assert.Equal(1, Game.Data.userItemsDic["fish_1"].num);
		Assert.Equal(I18N.text(5038), Game.Panel<OutPanelScript>("OutPanel").infoLabel.text);
		Assert.Contains("\"diamonds\":60", PlayerPrefs.GetString("user"));
		Assert.Equal("60", Game.Panel<PearlsScript>("Pearls").pearlsNum.text);

		shop.closeSelectWare();
		shop.selectWare(page[1].gameObject);
		Game.Tick(1f);
		Game.Call(shop, "buy");
		Assert.Equal(0, Game.User.diamonds);
		Assert.Equal(1, Game.Data.userItemsDic["fish_3"].num);
		Assert.Equal(2, Game.Data.userItemsDic["shandianqiu"].num);
		Game.Call(shop, "buy");
		Assert.Equal(0, Game.User.diamonds);
		Assert.Equal(I18N.text(1003), Game.Panel<OutPanelScript>("OutPanel").infoLabel.text);
		shop.closeSelectWare();

		shop.downPage();
		Game.Tick(0.5f);
		GameObject grid = Children(shop.giftParent).Last().gameObject;
		Assert.Equal(new[] { 8 }, Children(grid).Select(t => t.GetComponent<GiftBagObj>().giftId));
		Assert.True(shop.up.activeSelf);

		shop.selectWare(Children(grid)[0].gameObject); // a page or tab change closes the chosen bag's panel
		Game.Tick(1f);
		shop.clickShellTag();
		shop.clickShellTag(); // a double tap builds one page
		Game.Tick(0.5f);
		Assert.False(shop.buyPanelObj.gameObject.activeSelf);
		Assert.Equal(6, shop.giftParent.GetComponentsInChildren<GiftBagObj>().Length);
		GameObject tickets = Children(shop.giftParent).Last().gameObject;
		Assert.Equal(new[] { 9, 10, 11, 12, 13, 14 }, Children(tickets).Select(t => t.GetComponent<GiftBagObj>().giftId));
		Assert.Equal("tickets", Game.Panel<PearlsScript>("Pearls").tagSprite.spriteName);
		shop.selectWare(Children(tickets)[0].gameObject);
		Game.Call(shop, "buy");
		Assert.Equal(I18N.text(1236), Game.Panel<OutPanelScript>("OutPanel").infoLabel.text);
		Game.AssertNoException();
	}

	// Job 14: the diamond shop lists json/wares; buying goes to the channel unpaid; only payment_state true adds the ware's diamonds.
	[Fact]
	public void DiamondShopPaysOnlyOnPaymentState()
	{
		Game.Boot();

		Game.Send("buy_strength", true);
		Game.Tick(0.1f);
		WareObj[] wares = Game.Panel<BuyStrengthPanelScript>("BuyStrengthPanel").wareGrid.GetComponentsInChildren<WareObj>();
		Assert.Equal(LevelArrayJson.diamondWareList.Select(w => w.get_num.ToString()), wares.Select(w => w.wareInfo.text));
		Assert.Equal("100", Game.Panel<PearlsScript>("Pearls").pearlsNum.text);

		var rewards = Game.Listen("payment_reward");
		Game.Call(wares[1], "buy", wares[1].gameObject);
		Game.Tick(3f);
		Assert.Equal(100, Game.User.diamonds);
		Assert.Equal("你没钱,一边玩去", Game.Panel<OutPanelScript>("OutPanel").infoLabel.text);
		Assert.Empty(rewards);

		Game.Send("payment_state", new object[] { true, "success" });
		Game.Tick(0.1f);
		Assert.Equal(100 + LevelArrayJson.diamondWareList[1].get_num, Game.User.diamonds);
		Assert.Single(rewards);
		Assert.Equal("+120", Game.Panel<GetPaymentRewardScript>("GetPaymentReward").diamondsNumLabel.text);
		Assert.Equal("220", Game.Panel<PearlsScript>("Pearls").pearlsNum.text);
		Assert.False(UILayer.dicPanels.ContainsKey("ConnectionPanel"));
		Game.AssertNoException();
	}

	// Job 24: the map's login reward asks the server and toasts "+N diamonds"; with the server down the button comes back.
	[Fact]
	public void LoginRewardToastsDiamondsOrReenablesWhenServerDown()
	{
		Game.Boot();
		Game.User.user_id = Guid.NewGuid().ToString("N");
		Game.Send("main_map", new object[] { true, null });
		Game.Tick(0.1f);
		MainMapScript map = Game.Panel<MainMapScript>("MainMap");
		var consumed = Game.Listen("consume");

		Game.ServerDown(() => { map.getLoginReward(); Game.Tick(0.5f); });
		Assert.True(map.loginReward[0].GetComponent<BoxCollider>().enabled);
		Assert.False(UILayer.dicPanels.ContainsKey("OutPanel"));

		map.getLoginReward();
		Game.Tick(0.5f);
		Assert.Equal(I18N.text(1131) + " 30 " + I18N.text(1165), Game.Panel<OutPanelScript>("OutPanel").infoLabel.text);
		Assert.False(map.loginReward[0].activeSelf);
		Assert.True(map.logined[0].activeSelf);
		Assert.Single(consumed);
		Assert.Contains("\"diamonds\":130", PlayerPrefs.GetString("user"));
		Assert.False(UILayer.dicPanels.ContainsKey("ConnectionPanel"));
		Game.AssertNoException();
	}

	// Job 13: today's sign-in, filling missed days for 50 diamonds until too few, then the 5-day all-sign reward; the next start has them.
	[Fact]
	public void DailySignInGivesTodayFillsMissedDaysAndAllSignReward()
	{
		Game.Boot();
		Game.User.user_id = Guid.NewGuid().ToString("N");
		EncapsulateDailyReward.dailyRewardList.Clear();
		EncapsulateDailyReward.dailySignRecordDic.Clear();
		EncapsulateDailyReward.allSignRecordDic.Clear();
		EncapsulateDailyReward.dailyAllSignDic.Clear();

		Game.Server.Clock = () => new DateTime(2026, 4, 30, 12, 0, 0);
		try
		{
			Game.Send("sign_in_panel", true);
			Game.Tick(0.2f);
			DailySignInPanelScript panel = Game.Panel<DailySignInPanelScript>("DailySignInPanel");
			Assert.Equal(30, Children(panel.dailyGrid).Length);
			Assert.True(panel.boardInfo[0].activeSelf);
			Assert.True(panel.dailyGrid.transform.Find("29").GetComponent<SignItem>().fill.activeSelf);
			Assert.Equal(I18N.text(1228), panel.allSignRewardBtns[0].info.text);
			Assert.False(panel.allSignRewardBtns[0].GetComponent<BoxCollider>().enabled); // not earned: the button takes no tap

			var breaks = Game.Listen("connection_break"); // with the server down each request opens the break panel and changes nothing
			Game.ServerDown(() =>
			{
				Game.Call(panel, "getSignReward", (GameObject)null);
				Game.Tick(0.2f);
				Game.Call(panel, "toFillSign", panel.dailyGrid.transform.Find("29").gameObject);
				Game.Call(panel, "fillIn");
				Game.Tick(0.2f);
				Game.Call(panel, "getAllSignReward");
				Game.Tick(0.2f);
			});
			Assert.Equal(3, breaks.Count);
			Assert.Equal(new[] { 100, 0 }, new[] { Game.User.diamonds, Game.User.tickets });
			Game.AssertNoException();

			Game.Call(panel, "getSignReward", (GameObject)null);
			Game.Tick(0.2f);
			Assert.Equal("5", panel.hailuoNum.text);
			Assert.Equal(1, EncapsulateDailyReward.currentSign.state);
			Assert.Contains("\"tickets\":5", PlayerPrefs.GetString("user"));
			Game.Tick(1f); // the reward's tween ends: its board closes, today's day turns green
			Assert.False(panel.boardInfo[0].activeSelf);
			Assert.True(panel.dailyGrid.transform.Find("30").GetComponent<SignItem>().title.gameObject.activeSelf);

			foreach (string missed in new[] { "29", "27", "25", "23", "21" })
			{
				Game.Call(panel, "toFillSign", panel.dailyGrid.transform.Find(missed).gameObject);
				Game.Call(panel, "fillIn");
				Game.Tick(0.2f);
			}
			Assert.Equal(new[] { "20260423", "20260425", "20260427", "20260429", "20260430" },
				EncapsulateDailyReward.dailySignRecordDic.Where(d => d.Value.state == 1).Select(d => d.Key).OrderBy(d => d));
			Assert.Equal(I18N.text(1003), Game.Panel<OutPanelScript>("OutPanel").infoLabel.text);
			Assert.Equal(I18N.text(1229), panel.allSignRewardBtns[0].info.text);
			Assert.True(panel.allSignRewardBtns[0].GetComponent<BoxCollider>().enabled);

			Game.Call(panel, "toAllSignReward", panel.allSignRewardBtns[0].gameObject);
			Game.Call(panel, "getAllSignReward");
			Game.Tick(0.2f);
			Assert.Equal(I18N.text(1227), panel.allSignRewardBtns[0].info.text);
			Assert.Equal(I18N.text(1161), Game.Panel<OutPanelScript>("OutPanel").infoLabel.text);
			Assert.False(panel.boardInfo[2].activeSelf);
			Game.AssertNoException();
			new MainFacade();
			Assert.Equal(new[] { 94, 5 }, new[] { Game.User.diamonds, Game.User.tickets });
		}
		finally { Game.Server.Clock = () => DateTime.Now; }
	}
}
