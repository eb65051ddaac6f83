/*
 * Shows combo effects on the bubble. Start spawns a copy of flyStars next to the original and
 * tweens it from bubbleViewObj's position for 0.6 s. comboEffect only schedules this object's
 * removal, while goSpecial also shows a rating sprite and sound picked by effectFontNum and
 * returns the bonus score for that rating.
 */
using UnityEngine;

public class ComboView : MonoBehaviour
{

    public GameObject comboCountMov;
    public UILabel comboShowNum;
    public int comboCount;
    public Transform bubbleViewObj;
    public GameObject comboSpecial;
    public int effectFontNum;

    public GameObject flyStars;
    float width = 62;

    void Awake()
    {
    }


    void Start()
    {
		GameObject objRoot = NGUITools.AddChild(flyStars.transform.parent.gameObject,flyStars);
        TweenPosition tp = objRoot.GetComponent<TweenPosition>();
        // The copy starts at the bubble's local position, which also becomes the tween's from
        // value; the tween's to value is not changed here.
        tp.transform.localPosition = bubbleViewObj.localPosition;
        tp.duration = 0.6f;
        tp.from = tp.transform.localPosition;
        tp.gameObject.SetActive(true);
        tp.Play();

    }

    public void comboEffect()
    {
        Destroy(gameObject, 0.35f);
    }


    /// <summary>
    /// Ratings 1 to 4 give good, great, cool and perfect worth 100, 200, 400 and 800, and -1 shows
    /// miss worth 0.
    /// </summary>
    public int goSpecial()
    {
        int enlargeScore = 0;
        // Values above 4 take the perfect branch before the switch, e.g. 6 yields 800; 0 and other
        // unlisted values add no sprite and return 0.
        if (effectFontNum > 4)
        {
            UISprite font = NGUITools.AddChild(comboSpecial.transform.parent.gameObject, comboSpecial).GetComponent<UISprite>();
            font.spriteName = "u_combo_perfect";
            font.transform.localPosition = comboSpecial.transform.localPosition;
            font.gameObject.SetActive(true);
            NGUITools.PlaySound((Resources.Load("sounds/perfect") as AudioClip)).volume = GameMain.soundVol;
            enlargeScore = 800;
        }
        switch (effectFontNum)
        {
            case 1:
                UISprite gFont = NGUITools.AddChild(comboSpecial.transform.parent.gameObject, comboSpecial).GetComponent<UISprite>();
                gFont.spriteName = "u_combo_good";
                gFont.transform.localPosition = comboSpecial.transform.localPosition;
                gFont.gameObject.SetActive(true);
                NGUITools.PlaySound((Resources.Load("sounds/good") as AudioClip)).volume = GameMain.soundVol;
                enlargeScore = 100;
                break;
            case 2:
                UISprite gtFont = NGUITools.AddChild(comboSpecial.transform.parent.gameObject, comboSpecial).GetComponent<UISprite>();
                gtFont.spriteName = "u_combo_great";
                gtFont.transform.localPosition = comboSpecial.transform.localPosition;
                gtFont.gameObject.SetActive(true);
                NGUITools.PlaySound((Resources.Load("sounds/great") as AudioClip)).volume = GameMain.soundVol;
                enlargeScore = 200;
                break;
            case 3:
                UISprite cFont = NGUITools.AddChild(comboSpecial.transform.parent.gameObject, comboSpecial).GetComponent<UISprite>();
                cFont.spriteName = "u_combo_cool";
                cFont.transform.localPosition = comboSpecial.transform.localPosition;
                cFont.gameObject.SetActive(true);
                NGUITools.PlaySound((Resources.Load("sounds/cool") as AudioClip)).volume = GameMain.soundVol;
                enlargeScore = 400;
                break;
            case 4:
                UISprite pFont = NGUITools.AddChild(comboSpecial.transform.parent.gameObject, comboSpecial).GetComponent<UISprite>();
                pFont.spriteName = "u_combo_perfect";
                pFont.transform.localPosition = comboSpecial.transform.localPosition;
                pFont.gameObject.SetActive(true);
                NGUITools.PlaySound((Resources.Load("sounds/perfect") as AudioClip)).volume = GameMain.soundVol;
                enlargeScore = 800;
                break;
            case -1:
                UISprite mFont = NGUITools.AddChild(comboSpecial.transform.parent.gameObject, comboSpecial).GetComponent<UISprite>();
                mFont.spriteName = "u_combo_miss";
                mFont.transform.localPosition = comboSpecial.transform.localPosition;
                mFont.gameObject.SetActive(true);
                break;
        }

        // The object is removed 0.35 s after any rating, the same delay comboEffect uses.
        Destroy(gameObject, 0.35f);
        return enlargeScore;
    }
}
