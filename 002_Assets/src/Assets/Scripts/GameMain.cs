using UnityEngine;

/**
 * 游戏入口: 场景启动它, 它加载数据、建立Facade和常驻面板, 然后发送 game_init
 */
public class GameMain : MonoBehaviour
{
	public static float soundVol = 1f;
	public static bool isUseReturnBtn = false;
	public static bool isFinger = false;
	public static bool isStart = false;
	public static bool isPause = false;
	public static Camera currentCamera;
	public static AudioSource musicClip;
	public static GameObject countDownCtrl;
	public static GameObject fg;
	public static GameObject weibo;
	public static string currentChannel = "channel_null";
	public static Transform _uiRoot;
	public static string tileRank = string.Empty;

	void Start ()
	{
		string language = PlayerPrefs.GetString ("language");
		if (!language.Equals (string.Empty)) {
			I18N.language = language;
		}
		I18N.init ();
		LevelArrayJson.init ();
		FishArrayJson.init ();
		MainFacade facade = MainFacade.instance;

		//场景里的UI根节点和它的相机
		_uiRoot = GameObject.Find ("UI Root/Camera").transform;
		currentCamera = _uiRoot.GetComponent<Camera> ();
		musicClip = gameObject.AddComponent<AudioSource> ();
		musicClip.volume = soundVol;
		countDownCtrl = new GameObject ("CountDown");
		countDownCtrl.AddComponent<CountDown> ();
		weibo = new GameObject ("Weibo");
		weibo.AddComponent<Weibo> ();
		gameObject.AddComponent<PaymentScript> ();
		fg = new GameObject ("fg");
		fg.transform.parent = _uiRoot;
		fg.SetActive (false);

		//常驻面板: 黑板和设置面板
		UILayer.addPanelSyn ("prefabs/BlackBoard").SetActive (false);
		UILayer.addPanelSyn ("prefabs/SetPanel").SetActive (false);

		facade.SendNotification ("game_init");
	}

	void Update ()
	{
		if (isUseReturnBtn && Input.GetKeyDown (KeyCode.Escape)) {
			new ReturnBtnCommand ().Execute (null);
		}
	}

	/**
	 * 重置: 开始一局游戏
	 */
	public static void reset ()
	{
		isStart = true;
		isPause = false;
	}

	/**
	 * 语言改变后刷新磁贴
	 */
	public static void tileI18n ()
	{
		weibo.GetComponent<Weibo> ().setTileRank (tileRank);
	}
}
