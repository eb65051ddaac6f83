// Stand-in for NGUI's UISlider: a progress bar shown as a slider (same 0..1 value).
public class UISlider : UIProgressBar
{
}
