using UnityEngine;
using Xunit;

public class BootTests
{
	// Job 1: GameMain boots to Welcome; the back key closes the top panel, or asks to quit.
	[Fact]
	public void BootOpensWelcomeAndBackKeyClosesOrQuits()
	{
		Game.Boot();
		Assert.True(UILayer.dicPanels["Welcome"].activeSelf);
		Assert.False(UILayer.dicPanels["SetPanel"].activeSelf);
		Assert.True(LevelArrayJson.levelsDic.Count >= 6);
		Assert.NotEmpty(LevelArrayJson.giftBagList);
		Assert.NotEmpty(FishArrayJson.fishsDic);
		Assert.DoesNotContain("N/A", I18N.text(1003));

		UILayer.addPanel("prefabs/ShopPanel");
		Engine.PressKey(KeyCode.Escape);
		Game.Tick(0.1f);
		Assert.False(UILayer.dicPanels.ContainsKey("ShopPanel"));

		Engine.PressKey(KeyCode.Escape);
		Game.Tick(0.1f);
		Assert.True(UILayer.dicPanels.ContainsKey("QuitPanel"));
		Assert.True(GameMain.isPause);
		Game.AssertNoException();
	}
}
