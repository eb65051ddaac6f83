/*
 * Handles the back button by testing dicPanels in a fixed priority order and acting only on the
 * first match. Overlays such as QuitPanel, ConnectionPanel and ChooseProp are checked before the
 * screens beneath them, so reordering the chain changes which panel a press closes.
 * DailySignInPanel, ChooseLevels and PassLevel match but do nothing, so back is ignored while they
 * are open. When nothing matches, it closes an active SetPanel or starts quitting.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class ReturnBtnCommand : SimpleCommand
{
	public override void Execute ( INotification notification )
	{
		// An open quit prompt takes precedence over everything else, and the press dismisses it.
		if(UILayer.dicPanels.ContainsKey("QuitPanel")){
			MainFacade.instance.SendNotification("quit_game",false);
		}else if(UILayer.dicPanels.ContainsKey("ConnectionPanel")){
			// ConnectionPanel is closed only while toPaying is set; otherwise the press is
			// ignored.
			if(GameData.toPaying){
				GameData.toPaying = false;
				MainFacade.instance.SendNotification("connection_panel", false);
			}
		}else if(UILayer.dicPanels.ContainsKey("ChooseProp")){
			object[] obj = new object[]{false};
			MainFacade.instance.SendNotification("prop_panel",obj);
		}else if(UILayer.dicPanels.ContainsKey("ChooseTujian")){
			UILayer.removePanel("ChooseTujian");
		}else if(UILayer.dicPanels.ContainsKey("BreedingPanel")){
			UILayer.removePanel("BreedingPanel");
		}else if(UILayer.dicPanels.ContainsKey("TujianPanel")){
			// Inside TujianPanel, its sub-panels close first, one per press, before the panel
			// itself closes.
			if(UILayer.dicPanels.ContainsKey("TujianInfo")){
				object[] obj = new object[]{false, null};
				MainFacade.instance.SendNotification("tujian_info",obj);
			}else if(UILayer.dicPanels.ContainsKey("InputCodePanel")){
				UILayer.removePanel("InputCodePanel");
			}else if(UILayer.dicPanels.ContainsKey("GetCodePanel")){
				UILayer.removePanel("GetCodePanel");
			}else if(UILayer.dicPanels.ContainsKey("CreateCodePanel")){
				UILayer.removePanel("CreateCodePanel");
			}else{
				MainFacade.instance.SendNotification("tujian_panel",false);
			}
		}else if(UILayer.dicPanels.ContainsKey("DailySignInPanel")){
		}else if(UILayer.dicPanels.ContainsKey("ShopPanel")){
			UILayer.removePanel("ShopPanel");
		}else if(UILayer.dicPanels.ContainsKey("GetStrengthPanel")){
			MainFacade.instance.SendNotification("get_strength",false);
		}else if(UILayer.dicPanels.ContainsKey("LimitGamePanel")){
			UILayer.dicPanels["BlackBoard"].SetActive(false);
			UILayer.removePanel("LimitGamePanel");
		}else if(UILayer.dicPanels.ContainsKey("LevelGamePanel")){
			UILayer.removePanel("LevelGamePanel");
			UILayer.dicPanels["BlackBoard"].SetActive(false);
		}else if(UILayer.dicPanels.ContainsKey("BuyStrengthPanel")){
			MainFacade.instance.SendNotification("buy_strength",false);
		}else if(UILayer.dicPanels.ContainsKey("Revive")){
			// Declining a revive ends the game. Limit mode sends game_over with the stored score,
			// and level mode sends game_over_level with the "die" body, which skips the finish
			// sound.
			MainFacade.instance.SendNotification("revice_panel",false);
			if(GameData.gameModelLimit){
				MainFacade.instance.SendNotification("game_over", GameData.scoreStatis);
			}else{
				MainFacade.instance.SendNotification("game_over_level", "die");
			}
		}else if(UILayer.dicPanels.ContainsKey("FishesCodePanel")){
			UILayer.removePanel("FishesCodePanel");
		}else if(UILayer.dicPanels.ContainsKey("InputCodePanel")){
			// Reached only when TujianPanel is not open; the panel is closed through input_code.
			MainFacade.instance.SendNotification("input_code", false);
		}else if(UILayer.dicPanels.ContainsKey("NoticePanel")){
			MainFacade.instance.SendNotification("notice_panel",false);
		}else if(UILayer.dicPanels.ContainsKey("ChooseLevels")){
		}else if(UILayer.dicPanels.ContainsKey("MainMap")){
			MainFacade.instance.SendNotification("back_main");
		}else if(UILayer.dicPanels.ContainsKey("PassLevel")){
		}else if(UILayer.dicPanels.ContainsKey("GamePlay")){
			// During play, back toggles the pause panel, but only while isStart is true. SetPanel
			// must be registered by then because it is indexed directly.
			if(GameMain.isStart){
				if(UILayer.dicPanels["SetPanel"].activeSelf){
					MainFacade.instance.SendNotification("game_pause", false);
				}else{
					MainFacade.instance.SendNotification("game_pause", true);
				}
			}
		}else{
			// With no listed panel open, an active SetPanel is closed first. Otherwise the app
			// exits through the channel SDK on one specific channel, or shows the quit prompt on
			// every other channel.
			if(UILayer.dicPanels["SetPanel"].activeSelf){
				MainFacade.instance.SendNotification("game_pause", false);
			}else{
				if(GameMain.currentChannel.Equals("channel_lj")){
					LJSDK.Instance.exit();
				}else{
					MainFacade.instance.SendNotification("quit_game",true);
				}
			}
		}
		
	}
}
