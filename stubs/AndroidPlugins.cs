// Stand-ins for the Android plug-ins: local notifications (Assets.SimpleAndroidNotifications),
// the share sheet (Assets.Scripts.Common.IntentManager) and Arabic text shaping (ArabicSupport).
// Notifications are kept and printed, shares printed, and text is returned as given.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon { Bell }

    public static class NotificationManager
    {
        public static readonly List<string> Scheduled = new List<string>();

        public static void SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon)
        {
            var notification = string.Format("in {0}s: {1} | {2}", delay.TotalSeconds, title, message);
            Scheduled.Add(notification);
            Debug.Log("Notification scheduled " + notification);
        }

        public static void CancelAll()
        {
            Scheduled.Clear();
            Debug.Log("Notifications cancelled");
        }
    }
}

namespace Assets.Scripts.Common
{
    public enum SocialNetworkType { None }

    public static class IntentManager
    {
        public static readonly List<string> Shared = new List<string>();

        public static void SharePicture(Texture2D picture, SocialNetworkType network, string text, string subject)
        {
            Shared.Add(text);
            Debug.Log(string.Format("Shared to {0} with a {1}x{2} picture: {3}", network, picture.width, picture.height, text));
        }
    }
}

namespace ArabicSupport
{
    public static class ArabicFixer
    {
        public static string Fix(string text) { return text; }
    }
}
