// Stand-in for Unity Mobile Notifications (Unity.Notifications.Android): a sent notification is logged.
using System;
using System.Globalization;
using UnityEngine;

namespace Unity.Notifications.Android
{
    public class AndroidNotification
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public DateTime FireTime { get; set; }
    }

    public static class AndroidNotificationCenter
    {
        public static void SendNotification(AndroidNotification notification, string channelId)
        {
            Debug.Log("Notification: " + notification.Title + " | " + notification.Text + " | "
                + notification.FireTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
        }
    }
}
