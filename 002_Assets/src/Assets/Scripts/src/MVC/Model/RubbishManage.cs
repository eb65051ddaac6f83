/**
 * 垃圾建数据类型
 */
public class RubbishManage  {
	/// <summary>
	/// Three plain text fields with no initial values, so each starts null.
	/// </summary>
	public string name;
	public string rubbishId;
	public string style;
}
