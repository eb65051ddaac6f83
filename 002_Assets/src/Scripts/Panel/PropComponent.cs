/*
 * Holds the sprite and two labels that PropInfoScript.init fills for one prop.
 */
using UnityEngine;

public class PropComponent : MonoBehaviour
{
    public UISprite item;
    public UILabel name;
    public UILabel desc;
}
