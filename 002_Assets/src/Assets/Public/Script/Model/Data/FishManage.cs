/// <summary>
/// Record that LitJson deserializes from json/fishManage; LevelArrayJson indexes these records by
/// style, by diff and by nonzero levelNo.
/// </summary>
public class FishManage {
    public string name;
    public string fishId;
    public string style;
    public string sex;
    public int diff;
    public double chance;
    public string need;
    public int levelNo;
    public bool by_breed;
}
