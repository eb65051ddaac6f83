// Stand-in for the Weibo share component: keeps what it was asked to share, posts nothing; the share then ends as the
// return to the game does (loading_game false: the loading that the game put up goes).
using UnityEngine;

public class Weibo : MonoBehaviour
{
    public string tileRank;
    public string lastShareText;
    public byte[] lastShareImage;

    public void setTileRank(string rank) { tileRank = rank; }

    public void toShare(string text, byte[] image)
    {
        lastShareText = text;
        lastShareImage = image;
        PureMVC.Patterns.Facade.Instance.SendNotification("loading_game", false);
    }
}
