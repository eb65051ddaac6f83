// Page count holder for the new-player guide pages (NewPlayerScript sets pageCount).
using UnityEngine;

public class PageCtrl : MonoBehaviour
{
	public int pageCount;
}
