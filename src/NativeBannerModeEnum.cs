/// <summary>
/// The three native banner modes: start menu, interval and billboard.
/// </summary>
public enum NativeBannerModeEnum
{
    StartMenu,
    Interval,
    Billboard
}
