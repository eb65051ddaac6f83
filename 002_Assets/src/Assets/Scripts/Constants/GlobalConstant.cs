using UnityEngine;

public class GlobalConstant
{
	//本地文件目录
	public static readonly string PRO_PATH = Application.persistentDataPath + "/";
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
