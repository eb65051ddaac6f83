/// <summary>
/// Holds a player's id, name and ScoreData through auto-properties.
/// </summary>
public class Player
{
    public Player()
    {
    }

    public string playerId{
        set;get;
    }
    public string playerName{
        set;get;
    }
    public ScoreData playerScoreData{
        set;get;
    }

}
