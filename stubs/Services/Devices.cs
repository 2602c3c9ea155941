// Stand-ins for device plug-ins: vibration (Taptic), the network clock (NtpDate, here the machine's clock),
// the share sheet (SocialConnector) and local notifications (Unity.Notifications.Android), each printing
// what the device would have done.
using System;
using System.Collections.Generic;

public static class Taptic
{
    public static bool tapticOn = true;
    public static void Light() { if (tapticOn) Console.WriteLine("[vibrate] light"); }
}

public class NtpDate
{
    public static readonly NtpDate instance = new NtpDate();
    public DateTime NtpDateTime { get { return DateTime.Now; } }
}

namespace SocialConnector
{
    public static class SocialConnector
    {
        public static void Share(string subject, string text, string imagePath)
        {
            Console.WriteLine("[share] " + subject + " | " + text + " | " + imagePath);
        }
    }
}

namespace Unity.Notifications { static class ImportedOnly { } }
namespace Unity.Notifications.Android
{
    public enum Importance { None, Low, Default, High }
    public class AndroidNotificationChannel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public Importance Importance { get; set; }
        public string Description { get; set; }
    }
    public class AndroidNotification
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public string SmallIcon { get; set; }
        public string LargeIcon { get; set; }
        public int Number { get; set; }
        public DateTime FireTime { get; set; }
    }
    public static class AndroidNotificationCenter
    {
        public static readonly List<AndroidNotificationChannel> Channels = new List<AndroidNotificationChannel>();
        /// <summary>The notifications booked and not cancelled.</summary>
        public static readonly List<AndroidNotification> Scheduled = new List<AndroidNotification>();
        public static void RegisterNotificationChannel(AndroidNotificationChannel channel)
        {
            Channels.RemoveAll(c => c.Id == channel.Id);
            Channels.Add(channel);
        }
        /// <summary>As on Android, a notification for a channel that was never registered is not booked.</summary>
        public static int SendNotification(AndroidNotification notification, string channelId)
        {
            if (!Channels.Exists(c => c.Id == channelId))
            {
                Console.WriteLine("[notification] no channel " + channelId + ": " + notification.Title + " not booked");
                return -1;
            }
            Scheduled.Add(notification);
            Console.WriteLine("[notification] booked for " + notification.FireTime.ToString("yyyy-MM-dd HH:mm") + ": " + notification.Title + " - " + notification.Text);
            // The id is the list's length, so ids start again from 1 after
            // CancelAllScheduledNotifications; Android gives each notification its own id.
            return Scheduled.Count;
        }
        public static void CancelAllScheduledNotifications()
        {
            if (Scheduled.Count > 0) Console.WriteLine("[notification] " + Scheduled.Count + " cancelled");
            Scheduled.Clear();
        }
        /// <summary>
        /// Nothing is ever displayed in this stub, so this does nothing; on Android it removes the
        /// app's notifications that are already shown.
        /// </summary>
        public static void CancelAllDisplayedNotifications() { }
    }
}
