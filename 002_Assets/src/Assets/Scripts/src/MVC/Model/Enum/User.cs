/*
 * Holds one player's account and progress fields. EncapsulateUser fills these fields from JSON,
 * and MainData saves them with LitJson.
 */
using System;

public class User
{
	public string user_id;
	public string  login_id  ;
	public string  pwd ;
	public string  nickname  ;
	public bool  limit_strength ;
	public int  strength_ceiling;
	public int  strength ;
	public string  strength_time;
	public int  rank ;
	public int  scores ;
	public int  diamonds ;
	public int  current_level ;
    public bool level_lock;
	public string  bubbles ;
	public int  item_cols ;
	public bool  buyRevive ;
	public string revive_time ;
	public int  revice_num ;
	public string update_time;
	public string  pic ;
	public string sign_date;
	public int sign_in_times ;
	public int sign_days ;
	public int un_sign_days;


	public bool getHoliday;
	public int gold;
	public int tickets;

	public User(){
		// The "yyMMddHHmmssfff" format gives a 15-digit id from local time, so two Users created
		// within the same millisecond get the same id.
		string id = DateTime.Now.ToString("yyMMddHHmmssfff");
		user_id = id;
		nickname = string.Empty;
		strength_ceiling = 100;
		// The starting strength comes from GameData.init_strength, and the ceiling starts at 100.
		// The times are stored as DateTime text whose format depends on the current culture.
		strength = GameData.init_strength;
		strength_time = DateTime.Now.ToString();
		bubbles  = "4";
		current_level = 1;
		diamonds =100;
		update_time= DateTime.Now.ToString();
		pic = string.Empty;



	}
}
