/// <summary>
/// Friend entry; EncapsulateUser fills only user_id, nickname and scores.
/// </summary>
public class UserFriend
{
	public string user_id;
	public string nickname;
	public int  rank ;
	public int  scores ;
	public int  current_level ;
	public string  bubbles ;
	public string update_time;

	public UserFriend()
	{
		
	}
}
