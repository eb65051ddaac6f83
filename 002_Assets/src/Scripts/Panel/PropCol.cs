/*
 * One grid cell in the item panels. setProp fills it for a page kind (0 fish, 1 rubbish, 2 prop)
 * from userItem, showing the sprite, count, sex marker and "new" marker. The panels' clickProp and
 * notification handlers then read and change its fields.
 */
using UnityEngine;
using PureMVC.Patterns;
using LitJson;

public class PropCol : MonoBehaviour
{
    public GameObject check;
    public UserItems userItem;
    public UILabel num;
    public UISprite itemProp;
    public UISprite itemFish;
    public GameObject[] sex;
    public UISprite iremRubbish;
    public GameObject newFlag;

    /// <summary>
    /// Only a non-null item with a count above zero gets a sprite, a count and an enabled collider.
    /// Any other cell is just activated and stays blank.
    /// </summary>
    public void setProp(int pageType)
    {
        if (userItem != null && userItem.num > 0)
        {
            if (pageType == 0)
            {
                // The sprite name is the item style. A TujianAtlasCtrl is added on each call
                // before sizing.
                itemFish.spriteName = userItem.item_style;
                itemFish.gameObject.AddComponent<TujianAtlasCtrl>();
                itemFish.MakePixelPerfect();
                itemFish.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                TujianFish tf = LevelArrayJson.allTujian[LevelArrayJson.tujianFishId[userItem.item_style]];
                // "f" turns on sex[0]. Any other value turns on sex[1].
                if (tf.sex.Equals("f"))
                {
                    sex[0].SetActive(true);
                }
                else
                {
                    sex[1].SetActive(true);
                }
                // A non-zero saved value under "fishpackage"+style marks the fish as new.
                // ChoosePropScript.clickProp sets it to 0.
                if (PlayerPrefs.GetInt("fishpackage" + userItem.item_style) != 0)
                {
                    newFlag.SetActive(true);
                }
                itemFish.gameObject.SetActive(true);
            }
            else if (pageType == 1)
            {
                iremRubbish.spriteName = userItem.item_style;
                // The same rule with the "rubbish"+style key.
                if (PlayerPrefs.GetInt("rubbish" + userItem.item_style) != 0)
                {
                    newFlag.SetActive(true);
                }
                iremRubbish.gameObject.SetActive(true);
            }
            else if (pageType == 2)
            {
                itemProp.spriteName = userItem.item_style;
                itemProp.MakePixelPerfect();
                itemProp.gameObject.SetActive(true);
            }
            num.text = "x" + userItem.num.ToString();
            GetComponent<BoxCollider>().enabled = true;
        }
        gameObject.SetActive(true);
    }
}
