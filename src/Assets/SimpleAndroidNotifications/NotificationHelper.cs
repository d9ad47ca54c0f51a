/*
 * Schedules local Android notifications once the component starts. Pending notifications are
 * cancelled first, then the first message of each of the three-day, one-week and one-month arrays
 * is queued. Each one uses the app icon, a fixed orange-red accent and a bell icon. The delay in
 * seconds comes either from a NotificationType's numeric value or from a caller-supplied count.
 */
using Assets.Scripts.Common.UIPackage.MainMenu;
using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public class NotificationHelper : MonoBehaviour
    {
        public MessageStruct[] ThreeDays;
        public MessageStruct[] OneWeek;
        public MessageStruct[] OneMonth;
        public MessageStruct DailyReward;
        #region Unity_Methods
        void Start()
        {
            Prepare();
        }
        #endregion
        #region Notification_Methods
        void Prepare()
        {
            CancelAll();
            // Only element 0 of each array is read, so each array needs at least one entry or
            // indexing throws.
            AddNotification(ThreeDays[0], NotificationType.ThreeDays);
            AddNotification(OneWeek[0], NotificationType.OneWeek);
            AddNotification(OneMonth[0], NotificationType.OneMonth);
        }
        public void AddNotification(MessageStruct notifications, NotificationType type)
        {
            // The enum's integer value is the delay itself, so a member equal to 60 fires one
            // minute out.
            NotificationManager.SendWithAppIcon(TimeSpan.FromSeconds((int)type), notifications.Title, notifications.Message, new Color(1, 0.3f, 0.15f), NotificationIcon.Bell);
        }
        public void AddNotification(MessageStruct notifications, double fromSeconds)
        {
            NotificationManager.SendWithAppIcon(TimeSpan.FromSeconds(fromSeconds), notifications.Title, notifications.Message, new Color(1, 0.3f, 0.15f), NotificationIcon.Bell);
        }
        public void CancelAll()
        {
            NotificationManager.CancelAll();
        }
        #endregion
    }
}
