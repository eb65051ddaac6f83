/// <summary>
/// Plain data holder for a stage number and its update time text.
/// </summary>
public class PlayerStage{

    public int stage;
    public string update_time;
}
