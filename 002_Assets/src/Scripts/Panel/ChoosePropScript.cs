/*
 * Splits the player's owned items (count above zero) into fish, rubbish and prop lists and shows
 * one list at a time, in pages of 25 cells. pageType picks the list and currentPage the page.
 * Every tab switch or page move rebuilds the whole grid in getItems, and invokeShowInfo sets the
 * arrows 0.2 s later. Clicking a cell sends a notification that opens the matching detail panel.
 * When the detail flow reports back (open_box_consume or get_fish_by_code), the cell, the list and
 * MainData are updated.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class ChoosePropScript : MonoBehaviour, IPanel
{
    public int type;
    /// <summary>
    /// The last clicked cell. Both notification handlers act on it, so they need a click to have
    /// happened first.
    /// </summary>
    PropCol selectPropCol;
    public GameObject grid;
    public GameObject itemClone;
    GameObject tempGrid;
    /// <summary>
    /// Index of the last page, not the number of pages. See initPageType.
    /// </summary>
    int pageCount;
    int currentPage;
    public GameObject upArrow;
    public GameObject downArrow;
    /// <summary>
    /// 0 is fish, 1 rubbish and 2 props. The same values go to PropCol.setProp.
    /// </summary>
    int pageType;
    public UIButton[] tagBtns;
    public GameObject[] tagNewFlag;
    public GameObject[] showBtns;
    PlayerStage playerStage;
    /// <summary>
    /// The highlight of the active tab. initPageBtns hides it before a tab method swaps in the new
    /// one.
    /// </summary>
    public GameObject _selectTag;

    MainData mainData;
    List<UserItems> listProps = new List<UserItems>();
    List<UserItems> listFishes = new List<UserItems>();
    List<UserItems> listRubiish = new List<UserItems>();
    private IList<string> list = new List<string>();
    string chooseItem = string.Empty;
    int onePageCount = 25;
    private void Awake()
    {
        list.Add("open_box_consume");
        list.Add(Constants.NOTIFICATION_GET_FISH_BY_CODE);

        MediatorCreate mediatorCreate = new MediatorCreate(this);

        mainData = MainFacade.instance.RetrieveProxy(MainData.NAME) as MainData;
        // Only counts above zero are listed. REWARD items share the prop list, and clickProp tells
        // them apart later.
        foreach (string key in mainData.userItemsDic.Keys)
        {
            Debug.Log("keys:" + key);
            UserItems userI = mainData.userItemsDic[key];
            if (userI.num > 0)
            {
                if (userI.item_type == UserItemType.FISH)
                {
                    listFishes.Add(userI);
                }
                else if (userI.item_type == UserItemType.RUBBISH)
                {
                    listRubiish.Add(userI);
                }
                else if (userI.item_type == UserItemType.PROP)
                {
                    listProps.Add(userI);
                }
                else if (userI.item_type == UserItemType.REWARD)
                {
                    listProps.Add(userI);
                }
            }
        }
        // A non-zero saved value for the tab key hides that tab's "new" marker.
        if (PlayerPrefs.GetInt("fish_tag") != 0)
        {
            tagNewFlag[0].SetActive(false);
        }
        if (PlayerPrefs.GetInt("rubbish_tag") != 0)
        {
            tagNewFlag[1].SetActive(false);
        }
        // playerStage has to be set before initPageType, which reads playerStage.stage.
        playerStage = (MainFacade.instance.RetrieveProxy(MainData.NAME) as MainData).PlayerStage;
        initPageType();
        // Comes after initPageType because initPageBtns hides _selectTag, and this turns the
        // starting tab's highlight back on.
        _selectTag.SetActive(true);
    }

    private void initPageType()
    {
        currentPage = 0;
        if (pageType == 0)
        {
            showBtns[0].SetActive(true);
            showBtns[1].SetActive(false);
            // Worked example with 25 per page: 30 items gives 30 % 25 = 5, so 30 / 25 = 1 (pages 0
            // and 1). 25 items gives remainder 0, so 1 - 1 = 0 (one page). 0 items gives -1, and
            // invokeShowInfo then shows no arrows.
            pageCount = (listFishes.Count % onePageCount) == 0 ? (listFishes.Count / onePageCount - 1) : listFishes.Count / onePageCount;
        }
        else if (pageType == 1)
        {
            showBtns[0].SetActive(true);
            showBtns[1].SetActive(false);
            pageCount = (listRubiish.Count % onePageCount) == 0 ? (listRubiish.Count / onePageCount - 1) : listRubiish.Count / onePageCount;
        }
        else if (pageType == 2)
        {
            showBtns[0].SetActive(false);
            showBtns[1].SetActive(true);
            pageCount = (listProps.Count % onePageCount) == 0 ? (listProps.Count / onePageCount - 1) : listProps.Count / onePageCount;
        }
        // Below stage 2, showBtns[0] stays disabled on every tab.
        if (playerStage.stage < 2)
        {
            showBtns[0].GetComponent<UIButton>().isEnabled = false;
        }
        getItems();
        initPageBtns();
    }

    /// <summary>
    /// The current tab's button is disabled so it can't be pressed again, and every other tab is
    /// enabled.
    /// </summary>
    private void initPageBtns()
    {
        for (int i = 0; i < tagBtns.Length; i++)
        {
            if (i == pageType)
            {
                tagBtns[i].isEnabled = false;
            }
            else
            {
                tagBtns[i].isEnabled = true;
            }
        }
        if (_selectTag != null)
        {
            _selectTag.SetActive(false);
        }
    }

    private void getItems()
    {
        upArrow.SetActive(false);
        downArrow.SetActive(false);
        // The page grid is thrown away and rebuilt from the template grid each time, at the
        // template's position, so no cells from the previous page remain.
        if (tempGrid != null)
        {
            Destroy(tempGrid);
        }
        GameObject go = NGUITools.AddChild(grid.transform.parent.gameObject, grid);
        go.transform.localPosition = grid.transform.localPosition;
        tempGrid = go;
        // The page always gets 25 cells. Slots past the end of the list get a null item, and
        // setProp only shows them empty.
        for (int i = 0; i < onePageCount; i++)
        {
            GameObject temp = NGUITools.AddChild(go, itemClone);
            temp.transform.localScale = itemClone.transform.localScale;
            int itemIndex = i + currentPage * onePageCount;
            // Indexes below 10 get a leading zero, so index 7 adds "07" and index 30 adds "30" to
            // the clone's name.
            temp.name += itemIndex < 10 ? "0" + itemIndex : itemIndex.ToString();
            PropCol p = temp.GetComponent<PropCol>();
            UserItems useItem = null;
            if (pageType == 0 && itemIndex < listFishes.Count)
            {
                useItem = listFishes[itemIndex];
            }
            else if (pageType == 1 && itemIndex < listRubiish.Count)
            {
                useItem = listRubiish[itemIndex];
            }
            else if (pageType == 2 && itemIndex < listProps.Count)
            {
                useItem = listProps[itemIndex];
            }
            p.userItem = useItem;
            p.setProp(pageType);
        }

        go.GetComponent<UIGrid>().repositionNow = true;
        Invoke("invokeShowInfo", 0.2f);
    }

    /// <summary>
    /// Runs 0.2 s after getItems. With 60 items pageCount is 2: page 0 shows only the down arrow,
    /// page 2 only the up arrow, and page 1 both. With one page or none, both arrows stay hidden
    /// from getItems.
    /// </summary>
    private void invokeShowInfo()
    {
        if (pageCount > 0)
        {
            if (currentPage == 0)
            {
                downArrow.SetActive(true);
                upArrow.SetActive(false);
            }
            else if (currentPage == pageCount)
            {
                downArrow.SetActive(false);
                upArrow.SetActive(true);
            }
            else
            {
                downArrow.SetActive(true);
                upArrow.SetActive(true);
            }
        }
        tempGrid.SetActive(true);
    }

    private void getProps(string[] styles)
    {
        for (int i = 0; i < styles.Length; i++)
        {
            // Styles missing from the dictionary, or with a count of zero, are skipped.
            if (EncapsulateUserItems.userItemsDic.ContainsKey(styles[i]) && EncapsulateUserItems.userItemsDic[styles[i]].num != 0)
            {
                listProps.Add(EncapsulateUserItems.userItemsDic[styles[i]]);
            }
        }
    }

    /// <summary>
    /// Items are routed by type. A REWARD opens the reward box, a PROP its info panel, a FISH its
    /// catalogue entry and a RUBBISH its info panel. Fish and rubbish also clear the saved "new"
    /// key that PropCol.setProp checks.
    /// </summary>
    public void clickProp(PropCol propCol)
    {
        selectPropCol = propCol;
        if (propCol.userItem.item_type == UserItemType.REWARD)
        {
            MainFacade.instance.SendNotification("open_reward_box", true);
        }
        else if (propCol.userItem.item_type == UserItemType.PROP)
        {
            object[] objs = new object[2];
            objs[0] = true;
            objs[1] = propCol.userItem.item_style;
            MainFacade.instance.SendNotification("prop_info", objs);
        }
        else if (propCol.userItem.item_type == UserItemType.FISH)
        {
            // Throws if the fish's style has no entry in tujianFishId.
            int tujianId = LevelArrayJson.tujianFishId[propCol.userItem.item_style];
            object[] objs = new object[3];
            objs[0] = true;
            objs[1] = tujianId;
            objs[2] = true;
            MainFacade.instance.SendNotification("tujian_info", objs);
            PlayerPrefs.SetInt("fishpackage" + propCol.userItem.item_style, 0);
        }
        else if (propCol.userItem.item_type == UserItemType.RUBBISH)
        {
            object[] objs = new object[2];
            objs[0] = true;
            // Takes the number after the "laji_" prefix, so "laji_12" becomes 12. A style that
            // isn't numeric after the prefix makes int.Parse throw.
            objs[1] = int.Parse(propCol.userItem.item_style.Replace("laji_", string.Empty));
            MainFacade.instance.SendNotification("rubbish_info", objs);
            PlayerPrefs.SetInt("rubbish" + propCol.userItem.item_style, 0);
        }
        if (propCol.newFlag.activeSelf)
        {
            propCol.newFlag.SetActive(false);
        }
    }

    /// <summary>
    /// _selectTag is replaced only after initPageType, so initPageBtns hides the previous tab's
    /// highlight and not the new one.
    /// </summary>
    public void fishTag(GameObject selectTag)
    {
        selectTag.SetActive(true);
        pageType = 0;
        initPageType();
        _selectTag = selectTag;
    }

    public void rubbishTag(GameObject selectTag)
    {
        selectTag.SetActive(true);
        pageType = 1;
        initPageType();
        _selectTag = selectTag;
    }

    public void propTag(GameObject selectTag)
    {
        selectTag.SetActive(true);
        pageType = 2;
        initPageType();
        _selectTag = selectTag;
    }

    /// <summary>
    /// No range check is made here. invokeShowInfo shows the down arrow only below pageCount and
    /// the up arrow only above page 0.
    /// </summary>
    public void down()
    {
        currentPage++;
        getItems();
    }

    public void up()
    {
        currentPage--;
        getItems();
    }

    void close()
    {
        object[] objs = new object[1];
        objs[0] = false;
        MainFacade.instance.SendNotification("prop_panel", objs);
    }

    public void shop()
    {
        // This panel is removed before the shop opens. objs[1] is passed as 0.
        UILayer.removePanel("ChooseProp");
        object[] objs = new object[2];
        objs[0] = true;
        objs[1] = 0;
        MainFacade.instance.SendNotification("shop_panel", objs);
    }

    void choose()
    {
        object[] objs1 = new object[1];
        objs1[0] = false;
        // Sends chooseItem, then closes the panel.
        MainFacade.instance.SendNotification("choose_prop", chooseItem);
        MainFacade.instance.SendNotification("prop_panel", objs1);
    }

    public void breed()
    {
        MainFacade.instance.SendNotification("breeding", true);
    }

    public void inputCode()
    {
        MainFacade.instance.SendNotification("input_code", true);
    }

    #region PureMVC
    public void receiveNotice(PureMVC.Interfaces.INotification notification)
    {
        switch (notification.Name)
        {
            case "open_box_consume":
                // Uses selectPropCol, set by the last clickProp.
                PropCol propCol = selectPropCol;
                // The count is lowered by one for the opened box and written into the MainData
                // entry for the same style.
                int newNum = propCol.userItem.num - 1;
                if (newNum <= 0)
                {
                    propCol.itemProp.gameObject.SetActive(false);
                    propCol.num.text = string.Empty;
                    propCol.GetComponent<BoxCollider>().enabled = false;
                    mainData.userItemsDic[propCol.userItem.item_style].num = newNum;
                    // Only the first item with the same style is removed. The break is required,
                    // because changing a List inside its foreach would throw on the next step.
                    foreach (UserItems userI in listProps)
                    {
                        if (userI.item_style.Equals(propCol.userItem.item_style))
                        {
                            listProps.Remove(userI);
                            break;
                        }
                    }
                }
                else
                {
                    propCol.num.text = "x" + newNum.ToString();
                    mainData.userItemsDic[propCol.userItem.item_style].num = newNum;
                }
                // All of MainData's items are saved as JSON under "userItems" after either branch.
                PlayerPrefs.SetString("userItems", JsonMapper.ToJson(mainData.userItemsDic));
                break;
            case "get_fish_by_code":
                // No decrement happens here. The count is read as already stored on the item.
                int num = selectPropCol.userItem.num;
                if (num <= 0)
                {
                    selectPropCol.itemFish.gameObject.SetActive(false);
                    selectPropCol.num.text = string.Empty;
                    selectPropCol.GetComponent<BoxCollider>().enabled = false;
                    foreach (UserItems userI in listFishes)
                    {
                        if (userI.item_style.Equals(selectPropCol.userItem.item_style))
                        {
                            listFishes.Remove(userI);
                            break;
                        }
                    }
                    // Once the fish is gone the page is rebuilt so the remaining fish close the
                    // gap. pageCount is left as it was.
                    getItems();
                }
                else
                {
                    selectPropCol.num.text = "x" + num;
                }
                break;
        }
    }

    public IList<string> noticeList()
    {
        return list;
    }
    #endregion
}
