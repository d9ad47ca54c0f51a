/// <summary>
/// Names the places an ad can show; it tags video buttons and banner stages.
/// </summary>
public enum AdsTypeEnum
{
    EndOfLevel,
    GiftMenu,
    InLevel,
    MapMenu,
    EndOfSeason,
    Shop,
    MagicBox,
    Billboard,
    DailyReward
}
