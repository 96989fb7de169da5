namespace BraraNex.UI
{
    /// <summary>
    /// How a panel enters or leaves the screen: zoom from nothing, or slide in from one side
    /// (200 units away, or a whole screen away for the _all values).
    /// </summary>
    public enum PanelEffectType
    {
        zoom,
        slide_left,
        slide_right,
        slide_up,
        slide_down,
        slide_random,
        slide_left_all,
        slide_right_all,
        slide_up_all,
        slide_down_all,
        slide_random_all
    }
}
