using System;
using Unity.Notifications.Android;

/// <summary>
/// The device's local notifications.
/// </summary>
public static class NNofi
{
    const string channelId = "default";

    public static void ScheduleCustom(string title, string text, int minutes)
    {
        AndroidNotification notification = new AndroidNotification();
        notification.Title = title;
        notification.Text = text;
        notification.FireTime = DateTime.Now.AddMinutes(minutes);
        AndroidNotificationCenter.SendNotification(notification, channelId);
    }
}
