using UnityEngine;

/**
 * 图片名字和位置常量
 */
public class SymbolNameConstans
{
	public static readonly Vector3 F1_FACE = new Vector3 (0f, 10f, 0f);
	public static readonly Vector3 F1_STYLE = new Vector3 (0f, -10f, 0f);
	public static readonly Vector3 I1_FACE = new Vector3 (0f, 5f, 0f);
	public static readonly Vector3 I1_STYLE = new Vector3 (0f, -5f, 0f);
	public static readonly string[] R_FACE_MF = {"r_m", "r_f"};
	public static readonly string[] STAR_WINK = {"_1", "_2", "_3"};
	public static readonly string[] wareBoxs = {"ware_box1", "ware_box2", "ware_box3", "ware_box4", "ware_box5", "ware_box6"};
}
