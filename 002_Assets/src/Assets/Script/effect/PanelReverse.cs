using UnityEngine;

/// <summary>
/// 面板退出缓动
/// </summary>
public class PanelReverse : MonoBehaviour {

    /// <summary>
    /// 面板翻转退出
    /// </summary>
    /// <param name="panel"></param>
    public static void reverse(Transform panel)
    {
        // The panel must carry a TweenPosition; it plays backward linearly in 0.2 s.
        TweenPosition tp = panel.GetComponent<TweenPosition>();
        tp.duration = 0.2f;
        tp.method = UITweener.Method.Linear;
        tp.PlayReverse();
    }
}
