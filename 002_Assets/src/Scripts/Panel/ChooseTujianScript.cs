/*
 * Selection panel for a single item, used as a choice in another flow. type must be set before
 * init. init keeps owned items (count above zero) of the type's item kind, keeps only one sex for
 * the HE and TA fish choices, and shows them in pages of 25 cells, the same way the prop panel
 * does. Clicking a cell moves a check mark onto it. A prop also opens a slide-in info panel whose
 * confirm unlocks chooseBtn. choose sends the chosen UserItems as choose_prop and closes the
 * panel.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;

public class ChooseTujianScript : MonoBehaviour, IPanel
{
    public int type;
    public UIButton chooseBtn;
    PropCol selectPropCol;
    public GameObject grid;
    public GameObject itemClone;
    GameObject tempGrid;
    int pageCount;
    int currentPage;
    public GameObject upArrow;
    public GameObject downArrow;

    public GameObject[] tagTitle;
    public GameObject[] ctrlBtns;
    public UILabel propName;
    public UILabel propDesc;

    MainData mainData;
    /// <summary>
    /// Filled only by initItemsList, which appends without clearing.
    /// </summary>
    List<UserItems> listItems = new List<UserItems>();
    private IList<string> list = new List<string>();
    string chooseItem = string.Empty;
    int onePageCount = 25;
    /// <summary>
    /// Fish are sorted by the sex in their catalogue record. HE keeps "m", TA keeps "f", and any
    /// other value is left out.
    /// </summary>
    private void initItemsList(int propType)
    {
        foreach (string k in mainData.userItemsDic.Keys)
        {
            UserItems userI = mainData.userItemsDic[k];
            if (userI.num > 0 && userI.item_type == propType)
            {
                if (propType == UserItemType.FISH)
                {
                    string fishSex = LevelArrayJson.allTujian[LevelArrayJson.tujianFishId[userI.item_style]].sex;
                    if (type == ChooseTuJianType.HE && fishSex.Equals("m"))
                    {
                        listItems.Add(userI);
                    }
                    else if (type == ChooseTuJianType.TA && fishSex.Equals("f"))
                    {
                        listItems.Add(userI);
                    }
                }
                else
                {
                    listItems.Add(userI);
                }
            }
        }

        // An empty list shows a message and builds no grid, except for PROP, which still builds an
        // empty grid so init can swap its control buttons.
        if (listItems.Count == 0 && type != ChooseTuJianType.PROP)
        {
            MainFacade.instance.SendNotification("out_panel", I18N.text(1250));
        }
        else
        {
            initPageType();
        }
    }

    public void init()
    {
        mainData = MainFacade.instance.RetrieveProxy(MainData.NAME) as MainData;
        // Stays disabled until clickProp or choosePropInfo has set a selection.
        chooseBtn.isEnabled = false;
        if (type == ChooseTuJianType.HE)
        {
            initItemsList(UserItemType.FISH);
            tagTitle[0].SetActive(true);
        }
        else if (type == ChooseTuJianType.TA)
        {
            initItemsList(UserItemType.FISH);
            tagTitle[1].SetActive(true);
        }
        else if (type == ChooseTuJianType.FISH)
        {
            // The FISH choice lists RUBBISH items, and getItems draws them with rubbish sprites
            // (pageType 1).
            initItemsList(UserItemType.RUBBISH);
        }
        else if (type == ChooseTuJianType.PROP)
        {
            initItemsList(UserItemType.PROP);
            // With no props, ctrlBtns[0] is hidden and ctrlBtns[1] is shown in its place.
            if (listItems.Count == 0)
            {
                ctrlBtns[0].SetActive(false);
                ctrlBtns[1].SetActive(true);
            }
        }
    }

    private void initPageType()
    {
        // Same last-page-index formula as the prop panel: 30 items give 1, 25 give 0, 0 give -1.
        pageCount = (listItems.Count % onePageCount) == 0 ? (listItems.Count / onePageCount - 1) : listItems.Count / onePageCount;
        getItems();
    }
    private void getItems()
    {
        upArrow.SetActive(false);
        downArrow.SetActive(false);
        if (tempGrid != null)
        {
            Destroy(tempGrid);
        }
        GameObject go = NGUITools.AddChild(grid.transform.parent.gameObject, grid);
        go.transform.localPosition = grid.transform.localPosition;
        tempGrid = go;
        for (int i = 0; i < onePageCount; i++)
        {
            GameObject temp = NGUITools.AddChild(go, itemClone);
            temp.transform.localScale = itemClone.transform.localScale;
            int itemIndex = i + currentPage * onePageCount;
            temp.name += itemIndex < 10 ? "0" + itemIndex : itemIndex.ToString();
            PropCol p = temp.GetComponent<PropCol>();
            UserItems useItem = null;
            // Maps type to PropCol.setProp's page kinds: HE/TA to 0 (fish), FISH to 1 (rubbish),
            // PROP to 2. Empty slots keep 0, but their null item leaves them blank.
            int proType = 0;
            if (itemIndex < listItems.Count)
            {
                useItem = listItems[itemIndex];
                if (type == ChooseTuJianType.HE || type == ChooseTuJianType.TA)
                {
                    proType = 0;
                }
                else if (type == ChooseTuJianType.FISH)
                {
                    proType = 1;
                }
                else if (type == ChooseTuJianType.PROP)
                {
                    proType = 2;
                }
            }
            p.userItem = useItem;
            p.setProp(proType);
        }
        go.GetComponent<UIGrid>().repositionNow = true;
        Invoke("invokeShowInfo", 0.2f);
    }

    private void invokeShowInfo()
    {
        if(pageCount > 0)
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

    public void clickProp(PropCol propCol)
    {
        // Turning off the clicked cell's collider stops it from being selected twice. The previous
        // cell gets its collider and looks back.
        propCol.GetComponent<BoxCollider>().enabled = false;
        if (selectPropCol != null)
        {
            selectPropCol.GetComponent<BoxCollider>().enabled = true;
            selectPropCol.check.SetActive(false);
        }
        selectPropCol = propCol;
        propCol.check.SetActive(true);
        if (propCol.userItem.item_type == UserItemType.PROP)
        {
            // The localized text is "name#description". Text without a '#' makes propInfo[1]
            // throw.
            string[] propInfo = I18N.text(propCol.userItem.item_style).Split(new char[] { '#' });
            propName.text = propInfo[0];
            propDesc.text = propInfo[1];
            breedProp();
        }
        else if (propCol.userItem.item_type == UserItemType.FISH)
        {
            chooseBtn.isEnabled = true;
        }
        else if (propCol.userItem.item_type == UserItemType.RUBBISH)
        {
            chooseBtn.isEnabled = true;
        }
    }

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

    /// <summary>
    /// Slides in the prop info panel from the start of its tween. choosePropInfo or closeBreedProp
    /// closes it.
    /// </summary>
    void breedProp()
    {
        ctrlBtns[2].SetActive(true);
        ctrlBtns[2].GetComponent<TweenPosition>().Play();
    }

    void closeBreedProp()
    {
        selectPropCol.check.SetActive(false);
        if (selectPropCol != null)
        {
            selectPropCol.GetComponent<BoxCollider>().enabled = true;
            selectPropCol.check.SetActive(false);
        }
        ctrlBtns[2].SetActive(false);
        // The tween is reset so the next Play starts from the beginning.
        ctrlBtns[2].GetComponent<TweenPosition>().ResetToBeginning();
    }

    void choosePropInfo()
    {
        chooseBtn.isEnabled = true;
        ctrlBtns[2].SetActive(false);
        ctrlBtns[2].GetComponent<TweenPosition>().ResetToBeginning();
    }

    void close()
    {
        object[] objs = new object[1];
        objs[0] = false;
        MainFacade.instance.SendNotification("choose_tujian", objs);
    }

    void shop()
    {
        object[] objs = new object[2];
        objs[0] = true;
        objs[1] = 0;
        MainFacade.instance.SendNotification("shop_panel", objs);
        close();
    }

    void choose()
    {
        // Sends the whole UserItems, not just a style string, then closes.
        MainFacade.instance.SendNotification("choose_prop", selectPropCol.userItem);
        close();
    }

    #region PureMVC
    /// <summary>
    /// Nothing is added to list in this class, so no notifications are asked for and this handler
    /// does nothing.
    /// </summary>
    public void receiveNotice(PureMVC.Interfaces.INotification notification)
    {
        string notificationName = notification.Name;
    }

    public IList<string> noticeList()
    {
        return list;
    }
    #endregion
}
