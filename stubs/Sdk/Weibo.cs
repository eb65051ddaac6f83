// Stand-in for the Weibo share component: keeps what it was asked to share, posts nothing.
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
    }
}
