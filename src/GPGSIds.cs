/// <summary>
/// Groups the identifier strings for ten achievements and one leaderboard as constants, so callers
/// refer to them by field name rather than repeating literals. Because they are const, their values
/// are copied into every caller when it is compiled, so a changed value takes effect only after
/// those callers are rebuilt.
/// </summary>
public static class GPGSIds
{
    public const string achievement_agent_left = "ACHIEVEMENT_AGENT_LEFT_ID";
    public const string achievement_this_is_madness = "ACHIEVEMENT_THIS_IS_MADNESS_ID";
    public const string achievement_no_longer_here = "ACHIEVEMENT_NO_LONGER_HERE_ID";
    public const string achievement_what_does_the_house_said = "ACHIEVEMENT_WHAT_DOES_THE_HOUSE_SAID_ID";
    public const string achievement_agent_lost_but = "ACHIEVEMENT_AGENT_LOST_BUT_ID";
    public const string achievement_agent_lost = "ACHIEVEMENT_AGENT_LOST_ID";
    public const string achievement_object_lost = "ACHIEVEMENT_OBJECT_LOST_ID";
    public const string leaderboard_top_agents = "LEADERBOARD_TOP_AGENTS_ID";
    public const string achievement_the_sky_are_red = "ACHIEVEMENT_THE_SKY_ARE_RED_ID";
    public const string achievement_my_eyes = "ACHIEVEMENT_MY_EYES_ID";
    public const string achievement_boxes = "ACHIEVEMENT_BOXES_ID";
}
