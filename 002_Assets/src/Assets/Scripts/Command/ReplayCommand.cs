/*
 * Restarts a game if the user can pay the strength cost for the current mode. It then clears the
 * game and result panels, deducts the strength, saves the user as JSON in PlayerPrefs and sends
 * game_start. If the user cannot pay, it shows a localized out_panel message instead.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using LitJson;

public class ReplayCommand : SimpleCommand
{
    private int needStrength;
    private User user;
    public override void Execute(INotification notification)
    {
        user = ((MainData)MainFacade.instance.RetrieveProxy("gamedata_proxy")).user;
        needStrength = GameData.gameModelLimit ? GameData.endless_str : GameData.through_str;
        // An exact balance is allowed: strength 5 with a cost of 5 leaves 0 and the replay
        // proceeds.
        if (user.strength - needStrength < 0)
        {
            MainFacade.instance.SendNotification("out_panel", I18N.text(1042));
        }
        else
        {
            UILayer.removePanel("InGameStatis");
            UILayer.removePanel("GamePlay");
            UILayer.removePanel("InGameUI");
            UILayer.removePanel("PassLevel");
            UILayer.removePanel("Pearls");
            UILayer.removePanel("Settlement");
            callBackStrength();
        }
    }
    private void callBackStrength()
    {
        user.strength -= needStrength;
        PlayerPrefs.SetString("user", JsonMapper.ToJson(user));
        MainFacade.instance.SendNotification("game_start");
    }
}
