/// <summary>
/// Event names and event parameter keys sent to the analytics services.
/// </summary>
public static class TrackingHelper
{
    // Level events.
    public const string GaPlayStartLevel = "play_start_level";
    public const string GaPlayFinishLevel = "play_finish_level";
    public const string GaPlayFailLevel = "play_fail_level";

    // Second chance offered on the fail panel.
    public const string GaRewardedFunnelSecondChanceButtonSlotShow = "rewarded_second_chance_show";
    public const string GaRewardedFunnelSecondChanceButtonSlotClick = "rewarded_second_chance_click";

    // Rewarded video placements.
    public const string SecondChance = "second_chance";
    public const string Tools = "tools";

    // Event parameter keys.
    public const string IsSecondChance = "is_second_chance";
    public const string Beginfloors = "begin_floors";
    public const string Floors = "floors";
    public const string HaveTools = "have_tools";
    public const string Used = "used";
}
