/*
 * Holds the parts of the level-mode progress bottle for InGameStatisScript; in limit mode the
 * object deactivates itself in Awake.
 */
using UnityEngine;

public class LevelBottle : MonoBehaviour {
	public UISlider bottleState;
    public UISprite bottle;
	public GameObject bottleFull;
	public GameObject boss;
	public GameObject bossFull;
	public GameObject max;
    public UISprite star1;
    public UISprite star2;
    public UISprite star3;
    void Awake()
    {
        if (GameData.gameModelLimit)
        {
            gameObject.SetActive(false);
        }
    }
}
