// Warning mark for a falling stone: after a short delay lets dropStone go (activates it) and removes the mark.
using UnityEngine;

public class DropStone : MonoBehaviour
{
    public GameObject dropStone;
    public float delay = 1f;// 提示显示时间

    private float timer;

    void Update()
    {
        if (GameMain.isPause)
        {
            return;
        }
        timer += Time.deltaTime;
        if (timer >= delay)
        {
            if (dropStone != null)
            {
                dropStone.SetActive(true);
            }
            Destroy(gameObject);
        }
    }
}
