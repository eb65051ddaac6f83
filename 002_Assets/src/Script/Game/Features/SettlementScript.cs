/*
 * Runs the end-of-run settlement panel. Start takes the shared user from the gamedata proxy and
 * shows the run's score. It then updates the best score, awards one ticket per 10 points and saves
 * the game data. Timed Invoke calls show the stats, the best crown and remove the NoClick blocker
 * half a second later. share captures a screenshot, reloads it two seconds later and passes its
 * PNG bytes to the Weibo component. tijiao sends the score and nickname to the server, and subInfo
 * saves the user to PlayerPrefs when the reply arrives.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using SimpleJSON;
using UnityEngine;
using LitJson;
public class SettlementScript : MonoBehaviour, IPanel
{

    public GameObject staticsInfo;
    public UILabel bestLabel;
    public GameObject bestDistanceCrown;
    public GameObject settlementPanel;
    public GameObject starFlash;

    /// <summary>
    /// Holds the proxy's shared user object, so the score and ticket changes made in Start affect
    /// the data that persistence() saves; callBack replaces it with a user built from JSON.
    /// </summary>
    private User user;
    private AudioClip best;
    private string path;
    public UILabel boxCount;

    // This data is associated with the current game
    public ScoreStatis scoreStatis;

    public UILabel distanceNum;

    public SubmitInfo subinfo;

    /// <summary>
    /// noticeList returns this list, which is never filled, and receiveNotice ignores every
    /// notification.
    /// </summary>
    IList<string> list = new List<string>();

    // Use this for initialization
    void Awake()
    {
        best = Resources.Load("sounds/best", typeof(AudioClip)) as AudioClip;
    }


    void Start()
    {
        Invoke("btnAppear", 0.5f);
        var gameData = (MainData)MainFacade.instance.RetrieveProxy("gamedata_proxy");
        user = gameData.user;

        // Without scoreStatis only the delayed stats reveal runs: no score, best, tickets or save.
        if (scoreStatis != null)
        {
            distanceNum.text = scoreStatis.scores.ToString();

            // The comparison runs before the overwrite: with a best of 120, a run of 150 shows NEW
            // BEST and stores 150, while a run of 120 shows "BEST:120".
            if (user.scores < scoreStatis.scores)
            {
                NGUITools.PlaySound(best).volume = GameMain.soundVol;
                starFlash.SetActive(true);
                Invoke("delayBestShow", 0.5f);

                user.scores = scoreStatis.scores;
                bestLabel.text = "NEW BEST";
            }
            else
            {
                bestLabel.text = "BEST:" + user.scores.ToString();
            }

            // 设置宝箱数量
            var obxCnt = scoreStatis.scores / 10;
            boxCount.text = obxCnt.ToString();
            user.tickets += obxCnt;

            Invoke("removeNoClick", 0.5f);
            GameMain.isUseReturnBtn = true;
            // Runs after both scores and tickets change, so the saved data includes both.
            gameData.persistence();
        }
    }

    private void delayBestShow()
    {
        bestDistanceCrown.SetActive(true);
    }

    private void removeNoClick()
    {
        UILayer.removePanel("NoClick");
    }
    private void callBack(JSONNode jsonNode)
    {
        user = EncapsulateUser.encapsulation(jsonNode);

        GameMain.countDownCtrl.GetComponent<CountDown>().startTime(null);

        UILayer.removePanel("NoClick");
    }
    void btnAppear()
    {
        staticsInfo.SetActive(true);

    }
    public void downOver()
    {
        GameMain.isUseReturnBtn = true;
    }


    private void homePage()
    {
        MainFacade.instance.SendNotification("choose_level");
    }

    public void replay()
    {
        MainFacade.instance.SendNotification("game_replay");
    }

    private void share(GameObject obj)
    {

        UILayer.addPanel("prefabs/NoClick");
        // The screenshot goes under Application.dataPath/Resources, and the read path adds
        // GlobalConstant.PRO_PATH in front of it.
        path = Application.dataPath + "/Resources/shareImg.png";
        ShareInfo.img_path = GlobalConstant.PRO_PATH + path;

        Application.CaptureScreenshot(path);
        // The screenshot file is written after CaptureScreenshot returns, so reading it waits two
        // seconds.
        Invoke("getImg", 2f);

    }
    private void getImg()
    {

        MainFacade.instance.SendNotification("loading_game", true);
        UILayer.removePanel("NoClick");
        StartCoroutine("dalayGetImg");
    }
    IEnumerator dalayGetImg()
    {

        WWW w = new WWW("file://" + ShareInfo.img_path);
        yield return w;
        // On a load error only the message is logged and nothing is shared.
        if (w.error != null)
        {

            Debug.Log(w.error);
        }
        else
        {
            Texture2D tex = w.texture;
            GameMain.weibo.GetComponent<Weibo>().toShare(I18N.text(ShareInfo.textLabel1, "" + scoreStatis.scores), tex.EncodeToPNG());
        }
    }



    //submit info
    private void tijiao()
    {

        string name = subinfo.nickName.value;
        // An empty nickname is replaced by localized text 1126 before it is sent.
        if (name.Equals(string.Empty))
        {
            name = I18N.text(1126);
        }

        if (user.scores < scoreStatis.scores)
        {
            user.scores = scoreStatis.scores;
        }




        MainFacade.instance.SendNotification("connection_panel", true);

        HttpResponse.sendByJava("userDatas/comitScores.html", new HttpResponse.OnResponse(subInfo), "userId=" + user.user_id, "scores=" + scoreStatis.scores, "nickname=" + name);
    }
    private void subInfo(string json)
    {
        // The user is saved to PlayerPrefs whatever the reply; only a reply other than "continue"
        // clears InGameUIScript.isInGamePlay.
        PlayerPrefs.SetString("user", JsonMapper.ToJson(user));

        MainFacade.instance.SendNotification("connection_panel", false);
        if (json.Equals("continue"))
        {

        }
        else
        {
            InGameUIScript.isInGamePlay = false;
        }


    }
    private void toRank()
    {

        MainFacade.instance.SendNotification("rank_list", true);

    }



    public void receiveNotice(INotification notification)
    {

    }

    public IList<string> noticeList()
    {
        return list;
    }
}
