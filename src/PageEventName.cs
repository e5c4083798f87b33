/// <summary>
/// String constants naming UI actions and page events, each a lowercase literal. Because they are
/// public const, each value is compiled into every place that uses it, so changing one needs all
/// users rebuilt. The literal, not the constant name, is what callers get: EVENT_CHALLENGE yields
/// challenge_entry, EVENT_REMOVE_ADS yields remove_ad and EVENT_BACK_NORAML yields back_normal.
/// Some texts equal page names in PageName, such as continue and pause, so a bare string does not
/// show whether it came from an event or a page.
/// </summary>
public static class PageEventName {
    public const string EVENT_TAP_START = "tap_start";

    public const string EVENT_START = "start";

    public const string EVENT_SELECT = "select";

    public const string EVENT_CHALLENGE = "challenge_entry";

    public const string EVENT_SHOP = "shop";

    public const string EVENT_COIN_SHOP = "coin_shop";

    public const string EVENT_NO_ADS = "no_ads";

    public const string EVENT_COIN_GIFT = "coin_gift";

    public const string EVENT_SETTING = "setting";

    public const string EVENT_PAUSE = "pause";

    public const string EVENT_RECORD_ON = "record_on";

    public const string EVENT_RECORD_OFF = "record_off";

    public const string EVENT_HINT = "hint";

    public const string EVENT_HINT_START = "hint_start";

    public const string EVENT_RETRY = "retry";

    public const string EVENT_CONTINUE = "continue";

    public const string EVENT_BACK = "back";

    public const string EVENT_NEXT = "next";

    public const string EVENT_REWARD_BTN = "reward_btn";

    public const string EVENT_RATEUS = "rateus";

    public const string EVENT_WIN_CHALLENGE = "win_challenge";

    public const string EVENT_WIN_SUPER_BUNDLE = "win_super_bundle";

    public const string EVENT_MORE_SOLUTION = "more_solution";

    public const string EVENT_UPLOAD_VIDEO = "upload_video";

    public const string EVENT_PLAY_BACK = "play_back";

    public const string EVENT_WATCH_VIDEO = "watch_video";

    public const string EVENT_CONTINUE_VIDEO = "continue_video";

    public const string EVENT_CONTINUE_NO_THXS = "continue_no_thxs";

    public const string EVENT_LEVEL = "level";

    public const string EVENT_PAUSE_PLAY = "pause_play";

    public const string EVENT_BACK_HOME = "back_home";

    public const string EVENT_RING_ON = "ring_on";

    public const string EVENT_RING_OFF = "ring_off";

    public const string EVENT_CLOSE = "close";

    public const string EVENT_BACK_CHALLENGE = "back_challenge";

    public const string EVENT_SHOW = "show";

    public const string EVENT_DISMISS = "dismiss";

    public const string EVENT_REMOVE_ADS = "remove_ad";

    public const string EVENT_ERASER = "earser";

    public const string EVENT_BACK_NORAML = "back_normal";

    public const string EVENT_YES = "yes";

    public const string EVENT_NO = "no";
}
