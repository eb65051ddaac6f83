/*
 * Builds the ware list for the diamond shop. On Awake it registers for two notifications through a
 * MediatorCreate, then clones one WareObj cell into the grid for each entry of
 * LevelArrayJson.diamondWareList. On Google Play the shown prices come from one SDK price query
 * keyed by product id; on other platforms they come from the ware data. Each cell handles its own
 * purchase and is also kept in wareObjDic by ware id. The control buttons appear half a second
 * after the grid is asked to reposition.
 */
using UnityEngine;
using PureMVC.Patterns;
using System.Collections.Generic;
using System.Text;

public class BuyStrengthPanelScript : MonoBehaviour , IPanel
{
    public const string PRODUCT_ID = "YOUR_PRODUCT_ID";
    public const string STRENGTH_ID = "strength";

    public GameObject btnCtrl;
    public GameObject wareClone;
    public GameObject wareGrid;
    private BoxCollider bc;
    public UISprite adv;

    /// <summary>
    /// Names returned by noticeList. They must be filled before MediatorCreate reads them in Awake.
    /// </summary>
    private IList<string> list = new List<string>();

    /// <summary>
    /// Cells by ware id. Add throws if two wares share an id.
    /// </summary>
    private Dictionary<string, WareObj> wareObjDic = new Dictionary<string, WareObj>();

    public delegate void PaySuccess(string id);

    public delegate void PayFaild(string id, string message);

    void Awake()
    {
        list.Add(Constants.NOTIFICATION_PURCHASE_RESET_BUY_BUTTON);
        list.Add(Constants.NOTIFICATION_PURCHASE_SET_SKUS);
      
        MediatorCreate mc = new MediatorCreate(this);
        callBackWares();
    }

    /// <summary>
    /// Google Play path, worked through: wares "a","b" give the query "a,b". The JSON array
    /// returned has to hold a productId/price pair for every ware, because a missing id makes
    /// productPrice[w.goodsId] throw, and so does a productId that appears twice.
    /// </summary>
    void callBackWares()
    {
        Dictionary<string, string> productPrice = new Dictionary<string, string>();
        if (GameData.platformType.Equals(PlatformType.GOOGLEPLAY))
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < LevelArrayJson.diamondWareList.Count; i++)
            {
                sb.Append(LevelArrayJson.diamondWareList[i].ware_id);
                if (i != LevelArrayJson.diamondWareList.Count - 1)
                {
                    sb.Append(",");
                }
            }
            string jsonPrice = GooglePlaySDK.getInstance().getPrice(sb.ToString());
            SimpleJSON.JSONNode jsonData = SimpleJSON.JSON.Parse(jsonPrice).AsArray;
            for (int i = 0; i < jsonData.Count; i++)
            {
                productPrice.Add(jsonData[i]["productId"].Value, jsonData[i]["price"].Value);
            }
        }

        for (int i = 0; i < LevelArrayJson.diamondWareList.Count; i++)
        {
            DiamondWare ware = LevelArrayJson.diamondWareList[i];
            GameObject go = NGUITools.AddChild(wareGrid, wareClone);
            WareObj w = go.GetComponent<WareObj>();
            w.goodsId = ware.ware_id;
            if (GameData.platformType.Equals(PlatformType.GOOGLEPLAY))
            {
                w.warePrice.text = productPrice[w.goodsId];
            }
            else
            {
                // Invariant culture keeps a dot as the decimal separator (4.5 becomes "4.5").
                // WareObj.buy parses this text back with the same culture.
                w.warePrice.text = ware.price.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            int wareGive = ware.give_num;
            // With no bonus, the gift badge is hidden and the amount label moves to x = 10 to fill
            // its place.
            if (wareGive == 0)
            {
                w.giftObj.SetActive(false);
                w.wareInfo.transform.localPosition = new Vector2(10, w.wareInfo.transform.localPosition.y);
            }
            else
            {
                w.wareGift.text = wareGive.ToString();
            }
            // The box sprite is picked by list position, so SymbolNameConstans.wareBoxs needs at
            // least as many entries as there are wares.
            w.itemBox.spriteName = SymbolNameConstans.wareBoxs[i];
            w.itemBox.MakePixelPerfect();
            // WareObj.buy later parses this label with int.Parse to get the purchased amount, so
            // it must stay a plain integer.
            w.wareInfo.text = ware.get_num.ToString();
            go.SetActive(true);
            wareObjDic.Add(ware.ware_id, w);
        }

        wareGrid.GetComponent<UIGrid>().repositionNow = true;
        // The string has to match the method name for Invoke to find it.
        Invoke("btnAppear", 0.5f);
    }

    void btnAppear()
    {
        btnCtrl.SetActive(true);
    }

    void close()
    {
        MainFacade.instance.SendNotification("buy_strength", false);
    }

    #region PureMVC
    public void receiveNotice(PureMVC.Interfaces.INotification notification)
    {
        switch (notification.Name)
        {
            // The cases match the notification names literally. reset_buy_button is received but
            // does nothing.
            case "reset_buy_button":
                break;
            case "set_skus":
                List<string> info = notification.Body as List<string>;
                // Logs only the first entry and assumes the body is a non-empty List<string>.
                NGUIDebug.Log(info[0]);
                break;
        }
    }

    public IList<string> noticeList()
    {
        return list;
    }
    #endregion
}
