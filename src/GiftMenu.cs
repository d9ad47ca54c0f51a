/// <summary>
/// Keeps the game page address as a constant string.
/// </summary>
public static class GiftMenu
{
    public const string GamePageUrl = "YOUR_GAME_PAGE_URL";
}
