/*
 * Drives the turn-table reward bubble. run, show and reset switch among three face objects. show
 * also spawns an effect clone, activates the reward slot for the item type and adds diamond or
 * ticket rewards to the shared user record.
 */
using UnityEngine;

public class BubbleReward : MonoBehaviour {
    public GameObject[] rewards;
    public GameObject[] faces;
    public GameObject effect;

    private GameObject currentEffect;

    public void run() {
        faces[0].SetActive(false);
        faces[1].SetActive(true);
    }

    /// <summary>
    /// Hides every reward slot and destroys the effect clone from the last show, so the next draw
    /// starts from the second face.
    /// </summary>
    public void reset() {
        for (int i = 0; i < rewards.Length; i++) {
            rewards[i].SetActive(false);
        }
        Destroy(currentEffect);
        faces[1].SetActive(true);
        faces[2].SetActive(false);
    }

    public void show(UserItems userItem,TurnTableScript tts) {
        // The effect is cloned beside its template at the same local position, and reset destroys
        // this clone.
        currentEffect = NGUITools.AddChild(effect.transform.parent.gameObject,effect);
        currentEffect.transform.localPosition = effect.transform.localPosition;
        currentEffect.SetActive(true);
        faces[1].SetActive(false);
        faces[2].SetActive(true);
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
            User user = ((MainData)MainFacade.instance.RetrieveProxy("gamedata_proxy")).user;
            user.diamonds += userItem.num;
            MainFacade.instance.SendNotification("consume");
            rewards[2].SetActive(true);
            // The turn table's balance label is rewritten only when the reward is in the currency
            // that label shows, so a ticket reward leaves a diamond balance alone.
            if (tts.priceType == userItem.item_type) {
                tts.myCurrency.text = user.diamonds.ToString();
            }
        } else if (userItem.item_type == 14) {
            User user = ((MainData)MainFacade.instance.RetrieveProxy("gamedata_proxy")).user;
            user.tickets += userItem.num;
            MainFacade.instance.SendNotification("consume");
            rewards[3].SetActive(true);
            if (tts.priceType == userItem.item_type) {
                tts.myCurrency.text = user.tickets.ToString();
            }
        } else if (userItem.item_type == UserItemType.PROP) {
            UISprite wings = rewards[4].GetComponent<UISprite>();
            wings.spriteName = userItem.item_style; 
            rewards[4].SetActive(true);
        }
    }
}
