// Stand-in for NGUI's UIRect: common base of widgets and panels (alpha).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}
