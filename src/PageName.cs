/// <summary>
/// String identifiers for screens. Challenge pages use the cl prefix, and continue and pause match
/// event strings in PageEventName.
/// </summary>
public static class PageName {
    public const string PAGE_HOME = "home";

    public const string PAGE_GAME = "game";

    public const string PAGE_GAME_LIST = "game_list";

    public const string PAGE_WIN = "win";

    public const string PAGE_CONTINUE = "continue";

    public const string PAGE_CHALLENGE = "cl";

    public const string PAGE_CHALLENGE_CONTINUE = "cl_continue";

    public const string PAGE_PAUSE = "pause";

    public const string PAGE_CL_PAUSE = "cl_pause";
}
