// Removes a frightened item once it has flown off the screen.
using UnityEngine;

public class HitRightScreen : MonoBehaviour
{
    public float margin = 100;// 屏幕外多少像素后移除

    void Update()
    {
        Vector3 pos = GameMain.currentCamera.WorldToScreenPoint(transform.position);
        if (pos.x < -margin || pos.x > Screen.width + margin || pos.y > Screen.height + margin)
        {
            Destroy(gameObject);
        }
    }
}
