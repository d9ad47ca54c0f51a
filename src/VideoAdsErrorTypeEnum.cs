public enum VideoAdsErrorTypeEnum
{
    None,
    NoAds,
    NoInternet,
    NotSeenFull
}
