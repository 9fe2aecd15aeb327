// Stand-in for Android's notifications: NotificationManager posts to the shade that the text
// screen shows (and prints as it arrives); tapping one sends its content intent.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;

namespace Android.App
{
    public enum NotificationImportance
    {
        None = 0,
        Min = 1,
        Low = 2,
        Default = 3,
        High = 4,
        Max = 5,
    }

    [Flags]
    public enum NotificationDefaults
    {
        Sound = 1,
        Vibrate = 2,
        Lights = 4,
        All = -1,
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 0x40000000,
        NoCreate = 0x20000000,
        CancelCurrent = 0x10000000,
        UpdateCurrent = 0x08000000,
        Immutable = 0x04000000,
        Mutable = 0x02000000,
    }

    public class Notification : Java.Lang.Object
    {
        public string ChannelId { get; set; }

        public string Title { get; set; }

        public string Text { get; set; }

        public PendingIntent ContentIntent { get; set; }

        public Bitmap LargeIcon { get; set; }

        public int SmallIcon { get; set; }

        public bool AutoCancel { get; set; }

        public int Defaults { get; set; }

        internal int Id { get; set; }

        /// <summary>What tapping the notification in the shade does.</summary>
        public void Open()
        {
            if (AutoCancel)
            {
                NotificationManager.Cancel(this);
            }
            ContentIntent?.Send();
        }
    }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }

        public string Name { get; }

        public NotificationImportance Importance { get; }

        public string Description { get; set; }
    }

    public class NotificationManager : Java.Lang.Object
    {
        private static readonly List<Notification> shade = new List<Notification>();
        private readonly Dictionary<string, NotificationChannel> _channels = new Dictionary<string, NotificationChannel>();

        /// <summary>The notifications in the shade, newest first.</summary>
        public static IReadOnlyList<Notification> Posted
        {
            get
            {
                lock (shade)
                {
                    return shade.AsEnumerable().Reverse().ToList();
                }
            }
        }

        /// <summary>
        /// Replaces any channel with the same id. On Android, creating an existing channel again
        /// updates only its name and description, and keeps its importance. The channels are also
        /// held per NotificationManager object here, while Android keeps them for the whole app.
        /// </summary>
        public void CreateNotificationChannel(NotificationChannel channel) => _channels[channel.Id] = channel;

        public void Notify(int id, Notification notification)
        {
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.O && (notification.ChannelId == null || !_channels.ContainsKey(notification.ChannelId)))
            {
                // Android 8 and later drop a notification whose channel was never created.
                Console.WriteLine($"[device] notification dropped: no channel \"{notification.ChannelId}\"");
                return;
            }
            notification.Id = id;
            lock (shade)
            {
                shade.RemoveAll(n => n.Id == id);
                shade.Add(notification);
            }
            Console.WriteLine($"[device] notification: {notification.Title} | {notification.Text}");
        }

        public void Cancel(int id)
        {
            lock (shade)
            {
                shade.RemoveAll(n => n.Id == id);
            }
        }

        internal static void Cancel(Notification notification)
        {
            lock (shade)
            {
                shade.Remove(notification);
            }
        }
    }

    public sealed class PendingIntent : Java.Lang.Object
    {
        private readonly Context _context;
        private readonly Intent _intent;

        private PendingIntent(Context context, Intent intent)
        {
            _context = context;
            _intent = intent;
        }

        /// <summary>
        /// The requestCode and flags are ignored, so every call gives a new PendingIntent. On
        /// Android they decide whether an existing one is reused, updated or cancelled, and
        /// NoCreate gives null when none exists.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
            => new PendingIntent(context, intent);

        /// <summary>Starts the intent's activity, in a new task as intents from outside the app do.</summary>
        public void Send() => _context.StartActivity(_intent.AddFlags(ActivityFlags.NewTask));
    }
}
