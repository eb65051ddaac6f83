/// <summary>
/// 鱼的类,用在解析图鉴上
/// </summary>
public class TujianFish
{
   public int fishId;
   public string style;
   public string name;
   /// <summary>
   /// Filled from the JSON star field.
   /// </summary>
   public int getDiff;
   public string desc;
   public string sex;
   /// <summary>
   /// Nonzero values are the keys of LevelArrayJson.levelTujian.
   /// </summary>
   public int appearLevel;
   public int sort;
}
