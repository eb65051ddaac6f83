/*
 * Runs the prize wheel. Awake lays out up to eight rewards from cached or freshly requested table
 * data. startDraw checks the balance and requests a draw, and callBackReward charges the price,
 * picks a matching slot and spins the wheel toward it. endDraw is handed to rt as its stop
 * delegate; it restores the buttons and shows the reward bubble. priceType 4 means diamonds and 14
 * means tickets.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SimpleJSON;
using LitJson;

public class TurnTableScript : MonoBehaviour {
	public RoundTable rt;
    public UIButton startBtn;
    public GameObject closeBtn;
    public GameObject bag;
    public UISprite[] priceSprite;
    public int priceType = 4;
    public UILabel priceCount;
    public UILabel myCurrency;

    private int price;

    private UserItems userItem;
    
    public BubbleReward bubbleReward;

    public GameObject tableItem;
    /// <summary>
    /// The eight wheel slots. combinTurnTable puts either one reward or one filler in each.
    /// </summary>
    public GameObject[] tableRewardsTran = new GameObject[8];
    public GameObject[] noRewards;
    public GameObject[] noRewardsChina;

    private List<TableRewards> tableRewardsList = new List<TableRewards>();

    private User user;

    void Awake() {
		rt.deleStop = endDraw;
        user = ((MainData)MainFacade.instance.RetrieveProxy("gamedata_proxy")).user;

        // Table data cached in GameData is reused. callBackReward clears the cache after each
        // draw, so the next opening requests fresh data.
        if(GameData.turnTableJsonNode!=null) {
            combinTurnTable(GameData.turnTableJsonNode);
        } else {
            HttpResponse.sendByJava("userDatas/setTurnTable.html", callBackTableInfo, new object[]{"userId="+user.user_id});
        }
    }

    private void callBackTableInfo(string json) {
        // A literal "error" reply sends "connection_break" and nothing is built.
        if (json.Equals("error")) {
            MainFacade.instance.SendNotification("connection_break");
            return;
        }
        JSONNode jsonNodes = JSON.Parse(json);
        GameData.turnTableJsonNode = jsonNodes;
        combinTurnTable(jsonNodes);
    }

    /// <summary>
    /// Any other priceType leaves the icons and balance as they are and only updates the price
    /// label.
    /// </summary>
    private void showCurrency() {
        if (priceType == 4) {
            for (int i = 0; i < priceSprite.Length; i++) {
                priceSprite[i].spriteName = "diamonds";
            }
            myCurrency.text = user.diamonds.ToString();
        } else if (priceType == 14) {
            for (int i = 0; i < priceSprite.Length; i++) {
                priceSprite[i].spriteName = "tickets";
            }
            myCurrency.text = user.tickets.ToString();
        }
        priceCount.text = price.ToString();
    }

    private void combinTurnTable(JSONNode jsonNodes) {
        JSONNode table_list = jsonNodes["items"].AsArray;
        price = jsonNodes["price"].AsInt;
        priceType = jsonNodes["priceType"].AsInt;
        showCurrency();
        List<UserItems> items_list = new List<UserItems>();
        for (int i = 0; i < table_list.Count; i++) {
            items_list.Add(EncapsulateUserItems.retrieveUserItems(table_list[i]));
        }
        // Free slot numbers 0 to 7. Each reward takes one and removes it, so there can be at most
        // eight rewards.
        List<int> indexs = new List<int>();
        for (int j = 0; j < 8; j++) {
            indexs.Add(j);
        }
        for (int i = 0; i < items_list.Count; i++) {
            int num = 0;
            // Picks are recorded in GameData.turnTableIndexs while it holds fewer entries than
            // there are items, and replayed otherwise, so a reopened wheel keeps its layout.
            // Stored values are positions in the shrinking list: picking 3 and then 3 gives slots
            // 3 and 4.
            if (GameData.turnTableIndexs.Count < table_list.Count) {
                num = UnityEngine.Random.Range(0, indexs.Count);
                GameData.turnTableIndexs.Add(num);
            } else {
                num = GameData.turnTableIndexs[i];
            }

            int j = indexs[num];
            GameObject tableRewardsGo = tableRewardsTran[j];
            indexs.RemoveAt(num);
            GameObject go = NGUITools.AddChild(tableRewardsGo, tableItem);
            go.transform.localPosition = tableItem.transform.localPosition;
            TableRewards tr = go.GetComponent<TableRewards>();
            tr.userItem = items_list[i];
            tr.set();
            tableRewardsList.Add(tr);
        }

        int noRewardIndex = 0;
        for (int j = 0; j < tableRewardsTran.Length; j++) {
            // Slots that are still empty get filler objects in order, from the zh_CN set when that
            // is the language. There must be a filler for each empty slot.
            if (tableRewardsTran[j].transform.childCount == 0) {
                if (I18N.language.Equals("zh_CN")) {
                    NGUITools.AddChild(tableRewardsTran[j], noRewardsChina[noRewardIndex]).SetActive(true);
                } else {
                    NGUITools.AddChild(tableRewardsTran[j], noRewards[noRewardIndex]).SetActive(true);
                }
                noRewardIndex++;
            }
        }
    }
    
    /// <summary>
    /// Shows the bag for 1 s via delayHide. It passes this to the bubble so that a currency reward
    /// can update myCurrency.
    /// </summary>
    private void endDraw() {
        startBtn.isEnabled = true;
        closeBtn.SetActive(true);
        bag.SetActive(true);
        Invoke("delayHide",1);
        bubbleReward.show(userItem,this);
    }

    private void delayHide() {
        bag.SetActive(false);
    }

    public void startDraw() {
        // The balance is read back from the myCurrency label, so the label must hold a plain
        // integer.
        int myCurrencyNum = int.Parse(myCurrency.text);

        // A short balance shows message 1003 for diamonds or 1236 for tickets, and no request is
        // sent.
        if (myCurrencyNum < price) {
            if(priceType == 4)
                MainFacade.instance.SendNotification("out_panel", I18N.text(1003));
            else if(priceType == 14)
                MainFacade.instance.SendNotification("out_panel", I18N.text(1236));
            return;
        }
        bubbleReward.reset();
		startBtn.isEnabled = false;
		closeBtn.SetActive(false);
        HttpResponse.sendByJava("userDatas/getRewardBox.html", callBackReward, new object[]{"userId="+user.user_id,"style=tb","price="+price,"priceType="+priceType});
    }

    private void callBackReward(string json) {

        if (json.Equals("error")) {
            startBtn.isEnabled = true;
            closeBtn.SetActive(true);
            return;
        }

        startBtn.isEnabled = false;
        closeBtn.SetActive(false);
        JSONNode jsonNodes = JSON.Parse(json);
        // Error codes 1001 and 1008 show the same messages as the diamond and ticket shortfalls in
        // startDraw, and re-enable the buttons.
        if (jsonNodes["error"] != null && jsonNodes["error"].Value.Equals("1001")) {
            startBtn.isEnabled = true;
            closeBtn.SetActive(true);
            MainFacade.instance.SendNotification("out_panel", I18N.text(1003));
            return;
        }
        if (jsonNodes["error"] != null && jsonNodes["error"].Value.Equals("1008")) {
            startBtn.isEnabled = true;
            closeBtn.SetActive(true);
            MainFacade.instance.SendNotification("out_panel", I18N.text(1236));
            return;
        }
        userItem = EncapsulateUserItems.retrieveUserItems(jsonNodes["items"]);
        // The paid price is deducted before price and priceType are replaced with the next draw's
        // values. Doing these steps in the other order would charge the next price instead.
        if (priceType == 4) {
            user.diamonds = user.diamonds - price;
        } else if (priceType == 14) {
            user.tickets = user.tickets - price;
        }
        price = jsonNodes["price"].AsInt;
        priceType = jsonNodes["priceType"].AsInt;
        GameData.turnTableJsonNode = null;
        showCurrency();

        EditorDebug.Log("number:" + userItem.num);
        List<Transform> rtts = new List<Transform>();
        // Every slot whose item matches the won style and amount is a candidate, and one is chosen
        // at random, so the won item has to appear on the wheel.
        for (int i = 0; i < tableRewardsList.Count; i++) {
            TableRewards tableReward = tableRewardsList[i];
            if (tableReward.userItem.item_style.Equals(userItem.item_style) && tableReward.userItem.num == userItem.num) {
                rtts.Add(tableReward.transform);
            }
        }
        int index1 = UnityEngine.Random.Range(0, rtts.Count);
        Transform rtt = rtts[index1];
        Transform rttTran = rtt.parent;
        float toRotationZ = rttTran.localRotation.eulerAngles.z;
        // Integer Random.Range excludes its maximum, so the offset is -20 to 19 degrees; e.g. a
        // slot at 90° with +5 gives toMove -95.
        toRotationZ += UnityEngine.Random.Range(-20, 20);
        rt.deltaMove = 3600;
        rt.toMove = -toRotationZ;
        rt.enabled = true;
        bubbleReward.run();
    }

    public void close() {
        MainFacade.instance.SendNotification("turn_table",false);
    }
}
