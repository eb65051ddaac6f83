using PureMVC.Patterns;
using UnityEngine;
using LitJson;
using System.Collections.Generic;

/**
 * 游戏的Facade: 注册数据代理和每个通知的命令
 */
public class MainFacade : Facade
{
	private static MainFacade _instance;

	public static MainFacade instance {
		get {
			if (_instance == null) {
				new MainFacade ();
			}
			return _instance;
		}
	}

	public MainFacade () : base()
	{
		_instance = this;
		MainData mainData = new MainData ();
		mainData.user = load<User> ("user") ?? new User ();
		mainData.PlayerStage = load<PlayerStage> ("playerStage") ?? new PlayerStage ();
		mainData.gameLevelsDic = load<Dictionary<string, GameLevels>> ("gameLevels") ?? mainData.gameLevelsDic;
		mainData.userItemsDic = load<Dictionary<string, UserItems>> ("userItems") ?? mainData.userItemsDic;
		//背包只有一份: 服务器返回的道具也放进同一个字典
		EncapsulateUserItems.userItemsDic = mainData.userItemsDic;
		RegisterProxy (mainData);
		RegisterProxy (new ScoreData ());
		RegisterProxy (ParseNoticeModel.parse (Resources.Load ("json/notice").ToString ()));

		RegisterCommand ("game_init", typeof(InitCommand));
		RegisterCommand ("change_language", typeof(LanguagePanelCommand));
		RegisterCommand ("game_start", typeof(GameStartCommand));
		RegisterCommand ("game_replay", typeof(ReplayCommand));
		RegisterCommand ("game_pause", typeof(GamePauseCommand));
		RegisterCommand ("game_over", typeof(GameOverCommand));
		RegisterCommand ("game_over_level", typeof(GameOverByLevelCommand));
		RegisterCommand ("revice_panel", typeof(RevivePanelCommand));
		RegisterCommand ("loading_game", typeof(LoadingPanelCommand));
		RegisterCommand ("main_map", typeof(MainMapCommand));
		RegisterCommand ("get_strength", typeof(GetStrengthCommand));
		RegisterCommand ("get_fish_panel", typeof(GetFishPanelCommand));
		RegisterCommand ("get_code", typeof(GetCodePanelCommand));
		RegisterCommand ("payment_reward", typeof(GetPaymentRewardCommand));
		RegisterCommand ("input_code", typeof(InputCodePanelCommand));
		RegisterCommand ("input_nickname_panel", typeof(InputNicknamePanelCommand));
		RegisterCommand ("notice_panel", typeof(NoticePanelCommand));
		RegisterCommand ("open_reward_box", typeof(OpenRewardBoxCommand));
		RegisterCommand ("out_panel", typeof(OutPanelCommand));
		RegisterCommand ("prop_info", typeof(PropInfoCommand));
		RegisterCommand ("quit_game", typeof(QuitGameCommand));
		RegisterCommand ("rank_list", typeof(RankListCommand));
		RegisterCommand ("rubbish_info", typeof(RubbishInfoCommand));
		RegisterCommand ("shop_panel", typeof(ShopPanelCommand));
		RegisterCommand ("store_panel", typeof(StorePanelCommand));
		RegisterCommand ("sweep_over_panel", typeof(SweepOverCommand));
		RegisterCommand ("tujian_info", typeof(TuJianInfoCommand));
		RegisterCommand ("tujian_panel", typeof(TujianPanelCommand));
		RegisterCommand ("turn_table", typeof(TurnTableCommand));
		RegisterCommand ("sign_in_panel", typeof(DailySignInPanelCommand));
		RegisterCommand ("choose_level", typeof(ChooseLevelCommand));
		RegisterCommand ("connection_panel", typeof(ConnectionPanelCommand));
		RegisterCommand ("connection_break", typeof(ConnectionBreakCommand));
		RegisterCommand ("buy_strength", typeof(BuyStrengthCommand));
		RegisterCommand ("fishescodes_panel", typeof(FishesCodePanelCommand));
		RegisterCommand ("choose_payment", typeof(ChoosePaymentCommand));
		RegisterCommand ("breeding", typeof(BreedingPanelCommand));
		RegisterCommand ("choose_tujian", typeof(ChooseTujianCommand));
		RegisterCommand ("back_main", typeof(BackMainCommand));
		RegisterCommand ("create_code_panel", typeof(CreateCodePanelCommand));
		RegisterCommand ("prop_panel", typeof(ChoosePropCommand));
	}

	private static T load<T> (string key) where T : class
	{
		string json = PlayerPrefs.GetString (key);
		return json.Equals (string.Empty) ? null : JsonMapper.ToObject<T> (json);
	}
}
