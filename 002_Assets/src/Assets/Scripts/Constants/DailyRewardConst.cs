/*
 * Seven parallel per-day tables for a daily reward (types, titles and amounts), each indexed by
 * day 0 to 6. The titles are looked up through I18N only once, when the class is first used.
 */
using PureMVC.Patterns;

public class DailyRewardConst
{
    public const int days = 7;
    public static readonly int[] types =  {  6, 1, 5, 3, 7, 3, 4  };
    public static readonly string[] titles = { I18N.text(1186), I18N.text(1187), I18N.text(1188), I18N.text(1189),
                                               I18N.text(1190), I18N.text(1191), I18N.text(1192) };
    public static readonly int[] rewardNum = { 1, 18, 1, 30, 10, 60, 10 };
}
