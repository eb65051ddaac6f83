/*
 * Fills one turn-table slot from userItem: it writes the "x" count label, activates the reward
 * object for the item type (fish, rubbish, type 4, type 14 or prop), then shows itself.
 */
using UnityEngine;

public class TableRewards : MonoBehaviour {
    public GameObject[] rewards;
    public UILabel ItemCount;
    public UserItems userItem;

    public void set() {
        // For example, num 3 gives "x3".
        ItemCount.text = "x" + userItem.num;

        if (userItem.item_type == UserItemType.FISH) {
            UISprite icon = rewards[0].GetComponent<UISprite>();
            icon.spriteName = userItem.item_style;
            rewards[0].AddComponent<TujianAtlasCtrl>();
            rewards[0].SetActive(true);
        } else if (userItem.item_type == UserItemType.RUBBISH) {
            UISprite icon = rewards[1].GetComponent<UISprite>();
            icon.spriteName = userItem.item_style;
            rewards[1].SetActive(true);
        } else if (userItem.item_type == 4) {
            rewards[2].SetActive(true);
        } else if (userItem.item_type == 14) {
            rewards[3].SetActive(true);
        } else if (userItem.item_type == UserItemType.PROP) {
            UISprite wings = rewards[4].GetComponent<UISprite>();
            wings.spriteName = userItem.item_style;
            rewards[4].SetActive(true);
        }

        this.gameObject.SetActive(true);
    }
}
