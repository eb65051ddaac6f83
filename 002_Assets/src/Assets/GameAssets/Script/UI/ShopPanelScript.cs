/*
 * Runs the in-game shop. init sorts the gift bags from LevelArrayJson into a diamond list
 * (pay_type 4) and a ticket list (pay_type 14) and indexes each bag's contents by id. The tag
 * buttons choose a list through tagType and the page buttons move pageCtrlScript; both paths end
 * in delayShow, which rebuilds one page of wares in a fresh grid after a short delay. Tapping a
 * ware opens buyPanelObj. buy checks and charges the matching currency on the shared User, then
 * callBackBuyGift adds the contents to mainData.userItemsDic and saves both to PlayerPrefs.
 */
using com.almetor.core;
using PureMVC.Interfaces;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class ShopPanelScript : MonoBehaviour {

    /// <summary>
    /// Holds the price and pay type for each gift id, filled as wares are drawn; buy reads both for
    /// the selected ware.
    /// </summary>
    private Dictionary<int,int> dicGiftBag = new Dictionary<int,int>();
    private Dictionary<int, int> dicGiftPayType = new Dictionary<int, int>();

    public GameObject giftBag;
    public GameObject giftGrid;
    public GameObject giftParent;

    private MainData mainData;
    private User user;
    public UISprite adv;

    private PageCtrlScript pageCtrlScript;

    private GameObject currentGrid;

    public GameObject up, down;

    public int tagType;//商品分类
    public UIButton[] tagBtns;//第二页左边的分类按钮
    public GameObject[] tagSelected;

    private List<GiftBag> itemDiamondWare = new List<GiftBag>();//存储钻石类商品
    private List<GiftBag> itemShellWare = new List<GiftBag>();//存储贝壳类商品

    private GameObject[] wareGrids = new GameObject[2];//存储两种类商品的面板

    //商品右侧详情
    private Dictionary<int, List<GiftBagItems>> giftBagItemsDic = new Dictionary<int, List<GiftBagItems>>();
    /// <summary>
    /// This is the ware shown in the buy panel; delayShow deselects it before destroying the grid
    /// it lives in.
    /// </summary>
    private GameObject selectGiftBag;

    private bool clickLock;//控制点击上一次选中的商品消失之前无法选择新的商品

    public BuyPanelObj buyPanelObj;

    public void init()
    {
        MainFacade.instance.SendNotification("consume", tagType);
        pageCtrlScript = MonoBehaviorFactory.getInstance<PageCtrlScript>(gameObject);
        // This is set before tagState computes any page count.
        pageCtrlScript.onePageCount = 6;

        mainData = MainFacade.instance.RetrieveProxy("gamedata_proxy") as MainData;
        user = mainData.user;

        for (int i = 0; i < LevelArrayJson.giftBagList.Count; i++)
        {
            GiftBag gb = LevelArrayJson.giftBagList[i];
            // Bags with any other pay_type still get their contents indexed but appear in neither
            // list.
            if (gb.pay_type == 4)
            {
                itemDiamondWare.Add(gb);
            }
            else if (gb.pay_type == 14)
            {
                itemShellWare.Add(gb);
            }


            // Each bag's contents are gathered by scanning all item rows, so every id maps to a
            // list, possibly empty; Dictionary.Add requires the gift ids to be unique.
            List<GiftBagItems> giftBagItems = new List<GiftBagItems>();
            for (int j = 0; j < LevelArrayJson.giftBagItemsList.Count; j++)
            {
                GiftBagItems gbi = LevelArrayJson.giftBagItemsList[j];
                if (gbi.gift_id == gb.id)
                {
                    giftBagItems.Add(gbi);
                }
            }
            giftBagItemsDic.Add(gb.id, giftBagItems);
        }

        callBackGift();

        

        // A scene light effect is added as a child of the panel each time init runs.
        GameObject obj = Resources.Load("effects/changjingguang", typeof(GameObject)) as GameObject;
        NGUITools.AddChild(gameObject, obj);
    }

    private void callBackGift()
    {
        tagState();
        delayShow();
    }

    private void pageTurnState()
    {
        // With no pages the arrows keep their previous state. Otherwise the last page hides the
        // down arrow, the first page hides the up arrow and middle pages show both.
        if (pageCtrlScript.pageCount > 0)
        {
            if (pageCtrlScript.currentPage == pageCtrlScript.pageCount)
            {
                up.SetActive(true);
                down.SetActive(false);
            }
            else if (pageCtrlScript.currentPage == 0)
            {
                up.SetActive(false);
                down.SetActive(true);
            }
            else
            {
                up.SetActive(true);
                down.SetActive(true);
            }
        }

    }

    /// <summary>
    /// 处理标签状态
    /// </summary>
    private void tagState()
    {
        // All buttons are re-enabled first, so only the active tag's button ends up disabled.
        for (int i = 0; i < tagBtns.Length; i++)
        {
            tagBtns[i].isEnabled = true;
        }

        if (tagType == 0)
        {
            tagSelected[0].SetActive(true);
            tagSelected[1].SetActive(false);
            tagBtns[0].isEnabled = false;
            // The page count is recomputed from the chosen list's size every time the tag state is
            // applied.
            pageCtrlScript.getPageCount(itemDiamondWare.Count);
        }
        else if (tagType == 1)
        {
            tagSelected[0].SetActive(false);
            tagSelected[1].SetActive(true);
            tagBtns[1].isEnabled = false;
            pageCtrlScript.getPageCount(itemShellWare.Count);
        }
        MainFacade.instance.SendNotification("consume", tagType);
    }

    /// <summary>
    /// 延时执行
    /// </summary>
    private void delayShow()
    {
        // The selected ware belongs to the grid that is about to be destroyed, so it is closed
        // first.
        if (selectGiftBag != null)
        {
            closeSelectWare();
        }
        if (currentGrid != null)
        {
            Destroy(currentGrid);
        }
        // Cancelling any pending call means rapid clicks within 0.2 s build only one new grid.
        CancelInvoke("getItems");
        Invoke("getItems", 0.2f);
    }
    /// <summary>
    /// 根据商品类别获取相应的商品列表
    /// </summary>
    private void getItems()
    {
        // The arrow state is refreshed before the page is built, using the page already set by
        // upPage or downPage.
        pageTurnState();

        List<GiftBag> itemList = null;
        if (tagType == 0)
        {
            itemList = itemDiamondWare;
        }
        else if (tagType == 1)
        {
            itemList = itemShellWare;
        }
        currentGrid = getItems(itemList);

    }

    private GameObject getItems(List<GiftBag> itemList)
    {
        // Each page is a new copy of the giftGrid template, placed where the template sits.
        GameObject wareGrid = NGUITools.AddChild(giftParent, giftGrid);
        wareGrid.transform.localPosition = giftGrid.transform.localPosition;
        // The loop walks the wares on the current page, and getIndex maps the position j on the
        // page to an index in the full list.
        for (int j = 0; j < pageCtrlScript.getLength(itemList.Count); j++)
        {
            int index = pageCtrlScript.getIndex(j);
            int giftId = itemList[index].id;
            // The bag with id 1 is never drawn, though it is still counted in the list length used
            // for paging.
            if (giftId != 1)
            {
                GameObject gb = NGUITools.AddChild(wareGrid, giftBag);
                GiftBagObj gbo = gb.GetComponent<GiftBagObj>();
                bool isPurchase = itemList[index].purchase;
                int discount = itemList[index].discount;
                int payType = itemList[index].pay_type;
                if (payType == 4)
                {
                    gbo.currencySprite.spriteName = "diamonds";
                }
                else if (payType == 14)
                {
                    gbo.currencySprite.spriteName = "tickets";
                }
                gbo.giftId = giftId;
                int price = itemList[index].price;
                // A discount below 10 shows the pre-discount price, computed as price * 10 /
                // discount with integer division; price 80 at discount 8 shows 100.
                if (discount < 10)
                {
                    gbo.discountObj.SetActive(true);
                    gbo.discount.text = (price * 10 / discount).ToString();
                }

                gbo.title.text = I18N.text("gift_bag_" + giftId);
                gbo.price.text = price.ToString();

                // When a page is redrawn the id is already stored, so the price and pay type
                // recorded the first time are kept.
                if (!dicGiftBag.ContainsKey(giftId))
                {
                    dicGiftBag.Add(giftId, price);
                    dicGiftPayType.Add(giftId,payType);
                }

                gbo.giftBagSprite.spriteName = itemList[index].pic;
                gbo.giftBagSprite.MakePixelPerfect();
                gbo.giftBagSprite.transform.localScale = new Vector2(0.4f, 0.4f);

                List<GiftBagItems> giftBagItems = giftBagItemsDic[giftId];
                for (int k = 0; k < giftBagItems.Count; k++)
                {
                    GiftBagItems item = giftBagItems[k];

                    // A quantity of zero shows the name alone; otherwise " + n" is appended.
                    string num = item.num == 0 ? string.Empty : " + " + item.num.ToString();

                    int itemType = item.item_type;
                    if (itemType == UserItemType.FISH)
                    {
                        // A fish item gets its display name through tujianFishId and the catalogue
                        // entry, and falls back to N/A when I18N.text returns null.
                        int lanHuiIndex = LevelArrayJson.tujianFishId[item.item_style];
                        TujianFish tujianFish = LevelArrayJson.allTujian[lanHuiIndex];
                        gbo.giftInfo.text += (I18N.text(tujianFish.style + "_name") == null ? "N/A" : I18N.text(tujianFish.style + "_name")) + num + "、";
                    }
                    else if (itemType == UserItemType.RUBBISH)
                    {
                        // A rubbish name comes from the laji_ number, used one-based into
                        // rubbishLabels, keeping the part before '#'.
                        int rubbishNo = int.Parse(item.item_style.Replace("laji_", string.Empty));
                        string[] strs = I18N.text(ViewConstants.rubbishLabels[rubbishNo - 1]).Split('#');
                        gbo.giftInfo.text += strs[0] + num + "、";
                    }
                    else
                    {
                        gbo.giftInfo.text += I18N.text("gift_bag_items_" + item.id) + num + "、";
                    }
                }
                // Removes the trailing '、' left after the last item.
                gbo.giftInfo.text = gbo.giftInfo.text.Substring(0, gbo.giftInfo.text.Length - 1);

                gb.SetActive(true);
            }
        }

        // repositionNow makes UIGrid lay out the newly added children.
        wareGrid.GetComponent<UIGrid>().repositionNow = true;
        wareGrid.SetActive(true);
        return wareGrid;
    }

    public void upPage()
    {
        // Only currentPage moves here; the arrows hidden at either end keep it between 0 and
        // pageCount.
        pageCtrlScript.currentPage--;
        delayShow();
    }

    public void downPage()
    {
        pageCtrlScript.currentPage++;
        delayShow();
    }

    #region 选择、取消商品，点击标签

    public void selectWare(GameObject go)
    {
        // clickLock is cleared only by showBuyPanelEnd, so a second tap before the buy panel
        // finishes is ignored.
        if (!clickLock)
        {
            clickLock = true;

            selectGiftBag = go;

            GiftBagObj gbo = selectGiftBag.GetComponent<GiftBagObj>();
            gbo.check.SetActive(true);

            buyPanelObj.show(gbo.giftInfo.text, gbo.title.text);
        }
    }

    public void closeSelectWare()
    {
        // This only hides the check mark and the buy panel; selectGiftBag keeps its reference and
        // clickLock is left unchanged.
        selectGiftBag.GetComponent<GiftBagObj>().check.SetActive(false);
        buyPanelObj.hidden();

    }

    public void showBuyPanelEnd()
    {
        clickLock = false;
    }

    //购买
    private void buy()
    {
        int giftId = selectGiftBag.GetComponent<GiftBagObj>().giftId;
        int price = dicGiftBag[giftId];
        int payType = dicGiftPayType[giftId];

        // The shortage check applies only to the currency that matches the pay type; 50 diamonds
        // against a diamond bag priced 60 stops here with the message.
        if (user.diamonds - price < 0 && payType == 4)
        {
            MainFacade.instance.SendNotification("out_panel", I18N.text(1003));
            return;
        }
        else if (user.tickets - price < 0 && payType == 14)
        {
            MainFacade.instance.SendNotification("out_panel", I18N.text(1236));
            return;
        }

        // The currency is charged locally, with no server call, before the contents are granted.
        if (payType == 4)
        {
            user.diamonds -= price;
        }
        else if (payType == 14)
        {
            user.tickets -= price;
        }

        callBackBuyGift(giftId);
    }
    private void callBackBuyGift(int giftId)
    {
        List<GiftBagItems> giftBagItems = giftBagItemsDic[giftId];
        for (int i = 0; i < giftBagItems.Count; i++)
        {
            GiftBagItems item = giftBagItems[i];
            UserItems userItems = null;
            // An item the player already holds just gains the bag's quantity. A new item is
            // created and keyed by item_style.
            if (mainData.userItemsDic.ContainsKey(item.item_style))
            {
                userItems = mainData.userItemsDic[item.item_style];
                userItems.num += item.num;
            }
            else
            {
                userItems = new UserItems();
                userItems.id = giftId;
                userItems.item_style = item.item_style;
                userItems.item_type = item.item_type;
                userItems.num = item.num;
                userItems.user_id = user.user_id;

                mainData.userItemsDic.Add(userItems.item_style, userItems);
            }

            // A fish whose count now equals the quantity just added was held at zero or not at
            // all. It raises the collection total and sets the fishtujian flag that ItemFish shows
            // as new.
            if (userItems.item_type == UserItemType.FISH && userItems.num == item.num)
            {
                PlayerPrefs.SetInt("tujian", PlayerPrefs.GetInt("tujian") + 1);
                PlayerPrefs.SetInt("fishtujian" + userItems.item_style, 1);
                MainFacade.instance.SendNotification("tujian_click");
            }
        }

        MainFacade.instance.SendNotification("consume");
        MainFacade.instance.SendNotification("out_panel", I18N.text(5038));
        // The user and the item dictionary are saved to PlayerPrefs as JSON after every purchase.
        PlayerPrefs.SetString("user", JsonMapper.ToJson(user));
        PlayerPrefs.SetString("userItems",JsonMapper.ToJson(mainData.userItemsDic));
    }

    public void clickDiamondsTag()
    {
        // Each tag button sets tagType and then runs the same refresh path that init uses.
        tagType = 0;
        tagState();
        delayShow();
    }

    public void clickShellTag()
    {
        tagType = 1;
        tagState();
        delayShow();
    }

    #endregion

    //关闭商品选择界面
    void close()
    {
        // Closing goes through the shop_panel notification with false as its payload.
        object[] data = new object[] {false};
        MainFacade.instance.SendNotification("shop_panel", data);
    }

}
