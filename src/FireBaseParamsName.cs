/// <summary>
/// String constants for the parameter names sent with analytics events, grouped by the comments
/// into hint-test, idle and new-cat sections. Most are PARAMS_ keys, while CONST_BUY_CAT,
/// CONST_BUY_GRID and CONST_ENTER_PUZZLE use a separate prefix. Every value is spelled exactly as
/// it must appear in the logged data, so a rename here changes what is recorded and splits reports
/// from earlier data. Because these are const fields, their values are copied into each assembly
/// that uses them when it is built, so changing one needs those assemblies rebuilt.
/// </summary>
public static class FireBaseParamsName
{
    // hint test
    public const string PARAMS_MAX_LEVEL = "max_level";

    public const string PARAMS_LEVEL_NAME = "level_name";

    public const string PARAMS_TIME_USED = "time_used";

    public const string PARAMS_TOTAL_TIME_USED = "total_time_used";

    public const string PARAMS_RETRY_TIMES = "retry_times";

    public const string PARAMS_COIN_VOLUME = "coin_volume";

    public const string PARAMS_STAR_LEVEL = "star_level";

    public const string PARAMS_USE_HINT_COUNT = "use_hint_count";

    public const string PARAMS_PASS_COUNT = "pass_count";

    public const string PARAMS_PASS_TOTAL_TIME = "pass_total_time";

    public const string PARAMS_LEVEL_CONFIG_TYPE = "level_config_type";

    public const string PARAMS_SKIP_RETRY_TIMES = "skip_retry_times";

    public const string PARAMS_IS_ENABLE_SKIP_LEVEL = "is_enable_skip_level";

    public const string PARAMS_IS_SKIP_LEVEL = "is_skip_level";

    public const string PARAMS_SKIP_LEVEL = "skip_level";

    public const string PARAMS_SKIP_TARGET_LEVEL = "skip_target_level";

    public const string PARAMS_SCORE = "score";

    public const string PARAMS_PAGE = "page";

    public const string PARAMS_CLICK_NAME = "click_name";

    public const string PARAMS_LEVEL_INFO = "level_info";

    public const string PARAMS_HINT_TEST = "hint_test";

    public const string CONST_BUY_CAT = "buy_cat";

    public const string CONST_BUY_GRID = "buy_grid";

    public const string CONST_ENTER_PUZZLE = "enter_puzzle";

    public const string PARAMS_ACTION = "action";

    // idle

    public const string PARAMS_MONEY_SUM = "money_sum";

    public const string PARAMS_EARN_SPEED = "earn_speed";

    public const string PARAMS_BOX_LEVEL = "box_level";

    public const string PARAMS_STAR_SUM = "star_sum";

    public const string PARAMS_GRID_LEVEL = "grid_level";

    public const string PARAMS_GRID_SUM = "grid_sum";

    public const string PARAMS_GRID_PRICE = "grid_price";

    public const string PARAMS_GRID_CAT_SUM = "grid_cat_sum";

    public const string PARAMS_GRID_CAT_TOP = "grid_cat_top";

    public const string PARAMS_BUYCAT_LEVEL = "buycat_level";

    public const string PARAMS_BUYCAT_PRICE = "buycat_price";

    public const string PARAMS_BUYCAT_COUNT = "buycat_count";

    public const string PARAMS_BUYCAT_TOTAL = "buycat_total";

    public const string PARAMS_OFFINLE_TIME = "offinle_time";

    public const string PARAMS_OFFINLE_MONEY = "offinle_money";

    // new cat
    public const string PARAMS_PIECE_SUM = "piece_sum";

    public const string PARAMS_COMPLETE_SUM = "complete_sum";

    public const string PARAMS_BOX_SUM = "box_sum";

    public const string PARAMS_RARE_BOX_SUM = "rare_box_sum";
}
