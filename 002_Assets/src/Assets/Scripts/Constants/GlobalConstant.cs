using UnityEngine;

public class GlobalConstant
{
	//截图文件路径的前缀: 这个平台上截图就存在给出的路径
	public const string PRO_PATH = "";
}

public class RemoteType
{
	//支付回调地址
	public const string PAYMENT_CALLBACK = "payment/callback.html";
}

public class PlatformType
{
	public const string TEST = "TEST";
	public const string GOOGLEPLAY = "GOOGLEPLAY";
}

public class ShareInfo
{
	public static string img_path = string.Empty;
	//分享文字
	public const string textLabel1 = "share_score";
}

public class EditorDebug
{
	public static void Log (object message)
	{
		Debug.Log (message);
	}
}
