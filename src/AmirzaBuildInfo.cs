/*
 * Holds store and platform labels and joins them with the app version into one build tag.
 */
using UnityEngine;

public static class AmirzaBuildInfo
{
    public static string Store = "CafeBazaar";
    public static string Utm_Source = "CafeBazaar";
    public static string Platform = "Android";

    public static string GetBuildInfo()
    {
        return string.Format("{0}:{1}:v{2}", Platform, Utm_Source, Application.version);
    }
}
