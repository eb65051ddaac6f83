/*
 * Lets the player trade diamonds for a code tied to one catalogue fish. Start draws the fish at
 * chooseLevelNum, getCode checks the balance and posts the request, and callBack applies the
 * result. On success callBack charges the shared User, lowers the stored count of that fish and
 * notifies other panels to show the code and refresh totals.
 */
using UnityEngine;

public class CreateCodePanel : MonoBehaviour {

    public UISprite sex;
    public UISprite fishSprite;

    public int chooseLevelNum;// 当前鱼ID
    public UILabel priceLabel;

    public GameObject info;
    public GameObject tagItem;

    int prise = 10;//兑换所需钻石

    User user;

    void Awake()
    {
        MainData mainData = MainFacade.instance.RetrieveProxy("gamedata_proxy") as MainData;
        user = mainData.user;
    }
    //展示鱼相应信息
    void Start()
    {
        // chooseLevelNum is used directly as an index into LevelArrayJson.allTujian, so it must be
        // set before Start runs.
        TujianFish tujianFish = LevelArrayJson.allTujian[chooseLevelNum];
        fishSprite.spriteName = tujianFish.style;
        fishSprite.gameObject.AddComponent<TujianAtlasCtrl>();
        fishSprite.MakePixelPerfect();

        sex.spriteName = "sex_" + tujianFish.sex;

        priceLabel.text = prise.ToString();
    }

    public void close() {
        object[] data = new object[1];
        data[0] = false;
        MainFacade.instance.SendNotification("create_code_panel", data);
    }

    void getCode()
    {
        // The local balance is checked first, so no request is sent when the player cannot pay;
        // with the price of 10, a balance of 9 goes straight to the shortage message.
        if (user.diamonds - prise >= 0)
        {

            // The connection panel stays up until callBack hides it again.
            MainFacade.instance.SendNotification("connection_panel", true);
            HttpResponse.sendByJava("fishes/createCode.html", new HttpResponse.OnResponse(callBack), "userId=" + user.user_id, "fishNo=" + chooseLevelNum);


            UILayer.removePanel("Pearls");
        }
        else
        {
            MainFacade.instance.SendNotification("out_panel", I18N.text(1003));
        }
    }

    void callBack(string json)
    {
        Debug.Log(json);
        MainFacade.instance.SendNotification("connection_panel", false);

        var node = SimpleJSON.JSON.Parse(json);
        // A raw "error" body is treated as a lost connection. A JSON error field picks a message
        // for codes 1001 and 1002, and any other non-empty code just returns without a message.
        if (json.Equals("error"))
        {
            MainFacade.instance.SendNotification("connection_break");
            return;
        }
        else if (node["error"] != null && !node["error"].Value.Equals(string.Empty))
        {
            if (node["error"].Value.Equals("1001"))
            {
                MainFacade.instance.SendNotification("out_panel", I18N.text(1003));
            }
            else if (node["error"].Value.Equals("1002"))
            {
                MainFacade.instance.SendNotification("out_panel", I18N.text(1148));
            }
            return;
        }
        info.SetActive(false);
        MainFacade.instance.SendNotification("get_code", new object[]{true, node["fish_code"].Value});

        // Diamonds are charged locally only once the reply carries no error; "consume" then lets
        // listeners redraw totals.
        user.diamonds = user.diamonds - prise;

        MainFacade.instance.SendNotification("consume");

        string style = LevelArrayJson.allTujian[chooseLevelNum].style;
        // The entry is looked up by the fish's style, so it must already exist in userItemsDic.
        UserItems userItems = EncapsulateUserItems.userItemsDic[style];
        userItems.num = userItems.num - 1;

        MainFacade.instance.SendNotification("get_fish_by_code");

        fishSprite.GetComponent<TweenPosition>().enabled = true;
        fishSprite.GetComponent<TweenScale>().enabled = true;

        tagItem.SetActive(true);

        MainFacade.instance.SendNotification("out_panel", I18N.text(1251));//兑换成功
    }
}
