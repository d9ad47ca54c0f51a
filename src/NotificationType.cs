namespace Assets.SimpleAndroidNotifications
{
    /// <summary>
    /// Each reminder's delay in seconds.
    /// </summary>
    public enum NotificationType
    {
        ThreeDays = 3 * 24 * 3600,
        OneWeek = 7 * 24 * 3600,
        OneMonth = 30 * 24 * 3600
    }
}
