/*
 * Holds an Inspector-set background sprite and info label for one button; it has no logic.
 */
using UnityEngine;

public class AllSignRewardBtn : MonoBehaviour
{
    public UISprite background;
    public UILabel info;
}
