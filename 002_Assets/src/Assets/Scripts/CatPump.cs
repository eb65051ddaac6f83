// Holds the game's starting backgrounds; GamePlayScript shows the one for the current level.
using UnityEngine;

public class CatPump : MonoBehaviour
{
    public GameObject seaBg;
    public GameObject skyBg;
    public GameObject boundary;
    public UIWidget starBg;
}
