/// <summary>
/// One owned item: type, style key, count and level from JSON.
/// </summary>
public class UserItems
{
	public int id;
	public string user_id;
	public int  item_type ;
	public string  item_style  ;
	public int  num  ;
	public int  item_level  ;
    public UserItems()
	{
		
	}
}
