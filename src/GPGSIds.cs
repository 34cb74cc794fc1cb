/// <summary>
/// Holds string identifiers as public constants: exactly one, leaderboard_leaderboard, is named for
/// a leaderboard, and every other constant is named for an achievement. Callers pass these names
/// instead of literals, so each identifier is kept in one place. Because they are const, C# copies
/// their values into the calling code at compile time, so changing a value takes effect only after
/// every assembly that uses it is rebuilt. The order of the constants carries no meaning; the
/// numbered road_to_valhalla entries, for example, are scattered rather than sorted.
/// </summary>
public static class GPGSIds {
    public const string achievement_road_to_valhalla_ix = "ACHIEVEMENT_ID_ROAD_TO_VALHALLA_IX";
    public const string achievement_the_strategy_is_to_shoot_them = "ACHIEVEMENT_ID_THE_STRATEGY_IS_TO_SHOOT_THEM";
    public const string achievement_road_to_valhalla_viii = "ACHIEVEMENT_ID_ROAD_TO_VALHALLA_VIII";
    public const string achievement_all_rage_no_regrets = "ACHIEVEMENT_ID_ALL_RAGE_NO_REGRETS";
    public const string achievement_road_to_valhalla_vii = "ACHIEVEMENT_ID_ROAD_TO_VALHALLA_VII";
    public const string achievement_quest_for_the_table_wedge = "ACHIEVEMENT_ID_QUEST_FOR_THE_TABLE_WEDGE";
    public const string achievement_moon_lunatics = "ACHIEVEMENT_ID_MOON_LUNATICS";
    public const string achievement_challenge_master = "ACHIEVEMENT_ID_CHALLENGE_MASTER";
    public const string achievement_master_explorer = "ACHIEVEMENT_ID_MASTER_EXPLORER";
    public const string achievement_the_whites_of_their_eyes = "ACHIEVEMENT_ID_THE_WHITES_OF_THEIR_EYES";
    public const string achievement_combo_overlord = "ACHIEVEMENT_ID_COMBO_OVERLORD";
    public const string achievement_the_end_of_the_game_world = "ACHIEVEMENT_ID_THE_END_OF_THE_GAME_WORLD";
    public const string achievement_fully_decked_out = "ACHIEVEMENT_ID_FULLY_DECKED_OUT";
    public const string achievement_of_pirates_and_anomalies = "ACHIEVEMENT_ID_OF_PIRATES_AND_ANOMALIES";
    public const string achievement_combo_fever = "ACHIEVEMENT_ID_COMBO_FEVER";
    public const string achievement_valhalla_rising = "ACHIEVEMENT_ID_VALHALLA_RISING";
    public const string achievement_challenge_accepted = "ACHIEVEMENT_ID_CHALLENGE_ACCEPTED";
    public const string achievement_road_to_valhalla_iii = "ACHIEVEMENT_ID_ROAD_TO_VALHALLA_III";
    public const string achievement_combo_master = "ACHIEVEMENT_ID_COMBO_MASTER";
    public const string achievement_sneak_my_way_to_the_top = "ACHIEVEMENT_ID_SNEAK_MY_WAY_TO_THE_TOP";
    public const string achievement_road_to_valhalla_vi = "ACHIEVEMENT_ID_ROAD_TO_VALHALLA_VI";
    public const string achievement_it_must_have_horns = "ACHIEVEMENT_ID_IT_MUST_HAVE_HORNS";
    public const string achievement_road_to_valhalla_i = "ACHIEVEMENT_ID_ROAD_TO_VALHALLA_I";
    public const string achievement_vikings_never_die = "ACHIEVEMENT_ID_VIKINGS_NEVER_DIE";
    public const string leaderboard_leaderboard = "LEADERBOARD_ID_LEADERBOARD";
    public const string achievement_road_to_valhalla_v = "ACHIEVEMENT_ID_ROAD_TO_VALHALLA_V";
    public const string achievement_road_to_valhalla_x = "ACHIEVEMENT_ID_ROAD_TO_VALHALLA_X";
    public const string achievement_hat_collector = "ACHIEVEMENT_ID_HAT_COLLECTOR";
    public const string achievement_road_to_valhalla_ii = "ACHIEVEMENT_ID_ROAD_TO_VALHALLA_II";
    public const string achievement_i_feel_no_pain = "ACHIEVEMENT_ID_I_FEEL_NO_PAIN";
    public const string achievement_today_is_the_best_present = "ACHIEVEMENT_ID_TODAY_IS_THE_BEST_PRESENT";
    public const string achievement_road_to_valhalla_iv = "ACHIEVEMENT_ID_ROAD_TO_VALHALLA_IV";
}
