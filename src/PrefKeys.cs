/// <summary>
/// String constants used as keys, some grouped under currency and appevent regions. Every value is
/// distinct, and a new key that repeats an existing text would share that entry. The literal, not
/// the constant name, is the key: PREF_KEY_SHOWN_PORTAL_TIP is show_protal_tip,
/// LAST_GET_SUPERIOR_BUNDLE_COIN_TIME is get_superior_bundle_coin_time, and
/// UNLOCK_NEXT_NEW_LEVELS_END_TIME is unlock_new_level_end_time. Renaming a constant keeps its key,
/// while editing a literal points at a different entry. APPEVENT_LEVEL_ and CHALLENGE_MAX_SCORE_
/// end in an underscore, so appending 3 to the latter gives challenge_max_score_3.
/// </summary>
public static class PrefKeys {
    public const string REPORT_FIELDS = "report_fields";

    public const string IS_INFINITE_INK = "is_infinite_ink";

    #region currency

    public const string PREF_KEY_FREE_INK = "free_ink";

    public const string PREF_KEY_USE_GIFT_INK_COUNT = "use_gift_ink_count";

    public const string PREF_KEY_LAST_GET_GIFT_INK_TIME = "last_get_gift_ink_time";

    public const string PREF_KEY_USE_SHOP_FREE_INK_COUNT = "use_shop_free_ink_count";

    public const string PREF_KEY_LAST_GET_SHOP_FREE_INK_TIME = "last_get_shop_free_ink_time";

    #endregion


    public const string PREF_KEY_LEVEL_FALIURE_TIMES = "level_failure_times";

    public const string PREF_KEY_HINT_REWARD_REMIND_DIALOG_SHOWN = "hint_reward_remind_dialog_shown";

    public const string PREF_KEY_INK_SUPPLY_REMIND = "ink_supply_remind";

    public const string PREF_KEY_SHOWN_MORE_INK_GUIDE = "shown_more_ink_guide";

    public const string PREF_KEY_SHOWN_COST_COINS_FOR_HINT = "shown_cost_coins_for_hint";

    public const string PREF_KEY_SHOWN_NAV_BAR_COST_COINS_FOR_HINT = "shown_nav_bar_cost_coins_for_hint";

    public const string PREF_KEY_SHOWN_PORTAL_TIP = "show_protal_tip";

    public const string PREF_KEY_SHOWN_CHALLENGE_GUIDE_1 = "show_challenge_guide_1";

    public const string PREF_KEY_SHOWN_CHALLENGE_GUIDE_2 = "show_challenge_guide_2";

    public const string PREF_KEY_SHOWN_CHALLENGE_GUIDE1_COUNT = "show_challenge_guide1_count";

    public const string PREF_KEY_SHOWN_CHALLENGE_GUIDE2_COUNT = "show_challenge_guide2_count";

    public const string PREF_KEY_SHOWN_CHALLENGE_GUIDE3_COUNT = "show_challenge_guide3_count";

    public const string PREF_KEY_IS_GOT_TUTORIA_COIN = "is_got_tutoria_coin";

    public const string PREF_KEY_SHOWN_NOTIFICATIN_GUIDE = "show_notification_guide";

    public const string PREF_KEY_REQUEST_NOTIFICATION = "request_notification";

    public const string PREF_KEY_CHALLENGE_NEW_BADGE = "challenge_new_badge";

    public const string PREF_KEY_NO_ADS_FIRST_TIME = "no_ads_first_time";

    public const string PREF_KEY_NO_ADS_END_TIME = "no_ads_end_time";

    public const string PREF_KEY_IS_FIRST_PLAY = "is_first_play";

    public const string PREF_KEY_EVER_USED_HINT = "ever_used_hint";

    public const string PREF_KEY_EVER_SHOW_FREE_COIN_GUIDE = "ever_show_free_coin_guide";

    public const string PREF_KEY_EVER_SHOW_ERASER_GUIDE = "ever_show_eraser_guide";

    public const string PREF_KEY_IS_FIRST_OPEN_SHOP = "is_first_open_shop";

    public const string PREF_KEY_EVER_SHOW_STICKMAN_GUIDE = "ever_show_stickman_guide";

    public const string PREF_KEY_NO_ADS_ENTERY_IN_WIN_PAGE = "no_ads_entery_in_win_page";

    public const string PREF_KEY_NO_ADS_TUTORIAL = "no_ads_tutorial";

    public const string PREF_KEY_IS_SHOW_FIRST_FAIL_HINT_GUIDE = "is_show_first_fail_hint_guide";

    public const string PREF_KEY_IS_SHOW_NEXT_BTN_GUIDE = "is_show_next_btn_guide";

    public const string PREF_KEY_IS_SHOW_VIDEO_BTN_GUIDE = "is_show_video_btn_guide";

    public const string PREF_KEY_IS_SHOW_BEST_SOLUTION_GUIDE = "is_show_best_solution_guide";

    public const string PREF_KEY_IS_FIRST_FAIL = "is_first_fail";

    public const string PREF_KEY_IS_SHOW_HINT = "is_show_hint";

    public const string PREF_KEY_IS_FREE_SPIN_REWARD_USED = "is_free_spin_reward_used";

    #region appevent

    public const string APPEVENT_REWARD_VIDEO = "appevent_reward_video";

    public const string APPEVENT_HINT = "appevent_hint";

    public const string APPEVENT_LEVEL_ = "appevent_level_";

    #endregion

    public const string GUIDE_CHALLENGE_REVIVE_FIRST_TIME = "guide_challenge_revive_first_time";

    public const string PREF_KEY_REWARDED_AD_VIEW_COUNT = "rewarded_ad_view_count";

    public const string LAST_SHOW_INTERSTIAL_AD_TIME = "last_show_interstial_ad_time";

    public const string LAST_GET_SUPERIOR_BUNDLE_COIN_TIME = "get_superior_bundle_coin_time";

    public const string SHOW_SUPERIOR_BUNDLE_ENTRY_COUNT = "show_superior_bundle_entry_count";

    public const string PREF_KEY_FREE_COINS_END_TIME = "free_coins_end_time";

    public const string CHALLENGE_MAX_SCORE_ = "challenge_max_score_";

    public const string PREF_KEY_SUPER_BUNDLE_END_TIME = "super_bundle_end_time";

    public const string UNLOCK_NEXT_NEW_LEVELS_END_TIME = "unlock_new_level_end_time";

    public const string IS_SHOW_STICK_GUIDE = "is_show_stick_guide";

    public const string IS_NEW_USER = "is_new_user";

    public const string NEW_LEVEL_BADGE_HOME = "new_level_badge_home";

    public const string MAX_DISPLAY_LEVEL_COUNT = "max_display_level_count";

    public const string IS_FIRST_TIME_TO_LEVEL_LIST = "is_first_time_to_level_list";

    public const string LAST_WATCH_VIDEO_AD_TIME = "last_watch_video_ad_time";

    public const string LAST_GET_VIP_REWARD_TIME = "get_vip_reward_time";

    public const string PREF_KEY_AD_BOX_ENABLE_END_TIME = "ad_box_enable_end_time";

    public const string PREF_KEY_CONFIG_TYPE = "config_type";

    public const string PREF_KEY_RETRY_TIMES_PRIOR_L13 = "retry_times_prior_L13";
}
