/// <summary>
/// Holds the string identifiers for Google Play Games achievements, leaderboards and one event as
/// public constants, so callers refer to them by name instead of repeating the literal text. The
/// names cover four difficulties (very easy, easy, normal, hard): each has a leaderboard for levels
/// 01 to 10, a completion achievement for levels 01 to 09, and an all-levels achievement. Six
/// further achievements are named after colors. Entries are in no particular order, so find one by
/// its name, not by its position.
/// </summary>
public static class GooglePlayIDS
{
   /// <summary>
   /// Every member is a const, so C# copies its value into each referencing call site at compile
   /// time; changing a value takes effect only after the code that uses it is rebuilt.
   /// </summary>
   public const string achievement_easy_level_07_complete = "<achievement_easy_level_07_complete_id>";
   /// <summary>
   /// The color achievements cover Purple, Orange, Red, Yellow, Green and Blue, which is six of the
   /// eight GameColor values; White and Grey have none.
   /// </summary>
   public const string achievement_purple_is_my_color = "<achievement_purple_is_my_color_id>";
   /// <summary>
   /// Each of the four difficulties has exactly one all-levels-completed achievement, and its name
   /// ends with a trailing underscore. Any code that builds these names as strings has to include
   /// that underscore.
   /// </summary>
   public const string achievement_very_easy_all_levels_completed_ = "<achievement_very_easy_all_levels_completed_id>";
   public const string achievement_orange_is_my_color = "<achievement_orange_is_my_color_id>";
   public const string achievement_red_is_my_color = "<achievement_red_is_my_color_id>";
   public const string achievement_easy_level_09_complete = "<achievement_easy_level_09_complete_id>";
   /// <summary>
   /// Leaderboard names follow the pattern leaderboard_&lt;difficulty&gt;_level_&lt;two-digit
   /// number&gt;, so level 1 on normal is leaderboard_normal_level_01, not level_1.
   /// </summary>
   public const string leaderboard_normal_level_01 = "<leaderboard_normal_level_01_id>";
   public const string leaderboard_normal_level_02 = "<leaderboard_normal_level_02_id>";
   public const string leaderboard_normal_level_03 = "<leaderboard_normal_level_03_id>";
   public const string leaderboard_normal_level_04 = "<leaderboard_normal_level_04_id>";
   public const string leaderboard_normal_level_05 = "<leaderboard_normal_level_05_id>";
   public const string leaderboard_normal_level_06 = "<leaderboard_normal_level_06_id>";
   public const string leaderboard_normal_level_07 = "<leaderboard_normal_level_07_id>";
   public const string leaderboard_normal_level_08 = "<leaderboard_normal_level_08_id>";
   public const string leaderboard_normal_level_09 = "<leaderboard_normal_level_09_id>";
   public const string achievement_yellow_is_my_color = "<achievement_yellow_is_my_color_id>";
   public const string leaderboard_easy_level_04 = "<leaderboard_easy_level_04_id>";
   public const string achievement_hard_level_03_complete = "<achievement_hard_level_03_complete_id>";
   public const string achievement_easy_level_08_complete = "<achievement_easy_level_08_complete_id>";
   /// <summary>
   /// Completion achievements follow achievement_&lt;difficulty&gt;_level_&lt;two-digit
   /// number&gt;_complete. For example, the third hard level is achievement_hard_level_03_complete.
   /// </summary>
   public const string achievement_normal_level_01_complete = "<achievement_normal_level_01_complete_id>";
   public const string achievement_normal_level_04_complete = "<achievement_normal_level_04_complete_id>";
   public const string achievement_normal_level_07_complete = "<achievement_normal_level_07_complete_id>";
   /// <summary>
   /// Leaderboards run to level 10 for every difficulty, but completion achievements stop at level
   /// 09. A name built for level 10 completion would match no constant here.
   /// </summary>
   public const string leaderboard_normal_level_10 = "<leaderboard_normal_level_10_id>";
   public const string achievement_easy_level_06_complete = "<achievement_easy_level_06_complete_id>";
   public const string achievement_very_easy_level_01_complete = "<achievement_very_easy_level_01_complete_id>";
   public const string achievement_very_easy_level_04_complete = "<achievement_very_easy_level_04_complete_id>";
   public const string achievement_very_easy_level_07_complete = "<achievement_very_easy_level_07_complete_id>";
   public const string achievement_hard_level_05_complete = "<achievement_hard_level_05_complete_id>";
   public const string achievement_hard_level_08_complete = "<achievement_hard_level_08_complete_id>";
   public const string leaderboard_easy_level_10 = "<leaderboard_easy_level_10_id>";
   public const string achievement_normal_level_09_complete = "<achievement_normal_level_09_complete_id>";
   public const string achievement_hard_all_levels_completed_ = "<achievement_hard_all_levels_completed_id>";
   public const string achievement_easy_level_03_complete = "<achievement_easy_level_03_complete_id>";
   public const string leaderboard_easy_level_01 = "<leaderboard_easy_level_01_id>";
   public const string leaderboard_easy_level_02 = "<leaderboard_easy_level_02_id>";
   public const string leaderboard_easy_level_03 = "<leaderboard_easy_level_03_id>";
   public const string achievement_very_easy_level_09_complete = "<achievement_very_easy_level_09_complete_id>";
   public const string leaderboard_easy_level_05 = "<leaderboard_easy_level_05_id>";
   public const string leaderboard_easy_level_06 = "<leaderboard_easy_level_06_id>";
   public const string leaderboard_easy_level_07 = "<leaderboard_easy_level_07_id>";
   public const string leaderboard_easy_level_08 = "<leaderboard_easy_level_08_id>";
   public const string leaderboard_easy_level_09 = "<leaderboard_easy_level_09_id>";
   public const string leaderboard_hard_level_09 = "<leaderboard_hard_level_09_id>";
   public const string leaderboard_very_easy_level_01 = "<leaderboard_very_easy_level_01_id>";
   public const string leaderboard_very_easy_level_02 = "<leaderboard_very_easy_level_02_id>";
   public const string leaderboard_very_easy_level_03 = "<leaderboard_very_easy_level_03_id>";
   public const string leaderboard_very_easy_level_04 = "<leaderboard_very_easy_level_04_id>";
   public const string leaderboard_very_easy_level_05 = "<leaderboard_very_easy_level_05_id>";
   public const string leaderboard_very_easy_level_06 = "<leaderboard_very_easy_level_06_id>";
   public const string leaderboard_very_easy_level_07 = "<leaderboard_very_easy_level_07_id>";
   public const string leaderboard_very_easy_level_08 = "<leaderboard_very_easy_level_08_id>";
   public const string leaderboard_very_easy_level_09 = "<leaderboard_very_easy_level_09_id>";
   public const string achievement_hard_level_02_complete = "<achievement_hard_level_02_complete_id>";
   /// <summary>
   /// This is the only event identifier in the class. Every other constant is an achievement or a
   /// leaderboard.
   /// </summary>
   public const string event_current_lives = "<event_current_lives_id>";
   public const string achievement_normal_level_03_complete = "<achievement_normal_level_03_complete_id>";
   public const string achievement_normal_level_06_complete = "<achievement_normal_level_06_complete_id>";
   public const string leaderboard_very_easy_level_10 = "<leaderboard_very_easy_level_10_id>";
   public const string achievement_normal_all_levels_completed_ = "<achievement_normal_all_levels_completed_id>";
   public const string achievement_very_easy_level_03_complete = "<achievement_very_easy_level_03_complete_id>";
   public const string achievement_very_easy_level_06_complete = "<achievement_very_easy_level_06_complete_id>";
   public const string achievement_hard_level_07_complete = "<achievement_hard_level_07_complete_id>";
   public const string achievement_easy_all_levels_completed_ = "<achievement_easy_all_levels_completed_id>";
   public const string achievement_normal_level_08_complete = "<achievement_normal_level_08_complete_id>";
   public const string achievement_easy_level_02_complete = "<achievement_easy_level_02_complete_id>";
   public const string achievement_easy_level_05_complete = "<achievement_easy_level_05_complete_id>";
   public const string achievement_very_easy_level_08_complete = "<achievement_very_easy_level_08_complete_id>";
   public const string leaderboard_hard_level_01 = "<leaderboard_hard_level_01_id>";
   public const string leaderboard_hard_level_02 = "<leaderboard_hard_level_02_id>";
   public const string leaderboard_hard_level_03 = "<leaderboard_hard_level_03_id>";
   public const string leaderboard_hard_level_04 = "<leaderboard_hard_level_04_id>";
   public const string leaderboard_hard_level_05 = "<leaderboard_hard_level_05_id>";
   public const string leaderboard_hard_level_06 = "<leaderboard_hard_level_06_id>";
   public const string leaderboard_hard_level_07 = "<leaderboard_hard_level_07_id>";
   public const string leaderboard_hard_level_08 = "<leaderboard_hard_level_08_id>";
   public const string achievement_green_is_my_color = "<achievement_green_is_my_color_id>";
   public const string leaderboard_hard_level_10 = "<leaderboard_hard_level_10_id>";
   public const string achievement_hard_level_01_complete = "<achievement_hard_level_01_complete_id>";
   public const string achievement_hard_level_04_complete = "<achievement_hard_level_04_complete_id>";
   public const string achievement_normal_level_02_complete = "<achievement_normal_level_02_complete_id>";
   public const string achievement_normal_level_05_complete = "<achievement_normal_level_05_complete_id>";
   public const string achievement_very_easy_level_02_complete = "<achievement_very_easy_level_02_complete_id>";
   public const string achievement_very_easy_level_05_complete = "<achievement_very_easy_level_05_complete_id>";
   public const string achievement_blue_is_my_color = "<achievement_blue_is_my_color_id>";
   public const string achievement_hard_level_06_complete = "<achievement_hard_level_06_complete_id>";
   public const string achievement_hard_level_09_complete = "<achievement_hard_level_09_complete_id>";
   public const string achievement_easy_level_01_complete = "<achievement_easy_level_01_complete_id>";
   public const string achievement_easy_level_04_complete = "<achievement_easy_level_04_complete_id>";
}
