/**
 * 保存玩家分数的中间数据
 */
public class ScoreStatis
{
    public int scores;
    public int fishNum;
    public int starNum;
    public int moveDistance;
    public ScoreStatis()
    {


    }

}

/// <summary>
/// Fixed score constants. Each rating from good to perfect doubles the one before: 100, 200, 400,
/// 800.
/// </summary>
public class ScoreType{
    public const int starScore = 20;
    public const int good = 100;
    public const int great = 200;
    public const int cool = 400;
    public const int perfect = 800;
    public const int bossAppear = 1000;

    /// <summary>
    /// A float, so arithmetic with it gives float results.
    /// </summary>
    public const float scoreForDistance = 100000;
}
