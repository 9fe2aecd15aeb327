// Stand-in for Firebase Cloud Messaging on the device: the registration token (made once and kept
// in the app's files until deleted) and the delivery of messages to the app's messaging service,
// found as Android finds it: the service with the MESSAGING_EVENT intent filter.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using Android.App;
using Android.OS;
using SystemTask = System.Threading.Tasks.Task;

namespace Firebase.Messaging
{
    public class FirebaseMessagingService : Service
    {
        private const string MessagingEvent = "com.google.firebase.MESSAGING_EVENT";
        private static FirebaseMessagingService instance;

        public virtual void OnNewToken(string token)
        {
        }

        public virtual void OnMessageReceived(RemoteMessage message)
        {
        }

        /// <summary>Hands a message to the app's messaging service on a worker thread, as Firebase does.</summary>
        public static SystemTask Deliver(RemoteMessage message) => SystemTask.Run(() => Service()?.OnMessageReceived(message));

        internal static FirebaseMessagingService Service()
        {
            if (instance != null)
            {
                return instance;
            }
            var type = Android.Runtime.LoadedTypes.All()
                .FirstOrDefault(t => typeof(FirebaseMessagingService).IsAssignableFrom(t) && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(MessagingEvent)));
            if (type == null)
            {
                return null;
            }
            instance = (FirebaseMessagingService)Activator.CreateInstance(type);
            instance.OnCreate();
            return instance;
        }
    }

    public class FirebaseMessaging : Java.Lang.Object
    {
        private static readonly object gate = new object();

        public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();

        private static string TokenFile => Path.Combine(Application.Context.FilesDir.AbsolutePath, "firebase-messaging-token");

        /// <summary>The device's registration token; a new one is made (and handed to OnNewToken) when there is none.</summary>
        public Android.Gms.Tasks.Task GetToken() => new Android.Gms.Tasks.Task(SystemTask.Run<Java.Lang.Object>(() =>
        {
            string token;
            bool made = false;
            lock (gate)
            {
                token = File.Exists(TokenFile) ? File.ReadAllText(TokenFile) : null;
                if (string.IsNullOrEmpty(token))
                {
                    token = Convert.ToBase64String(Guid.NewGuid().ToByteArray()).TrimEnd('=') + ":" + Guid.NewGuid().ToString("N");
                    File.WriteAllText(TokenFile, token);
                    made = true;
                }
            }
            if (made)
            {
                FirebaseMessagingService.Service()?.OnNewToken(token);
            }
            return new Java.Lang.String(token);
        }));

        public Android.Gms.Tasks.Task DeleteToken() => new Android.Gms.Tasks.Task(SystemTask.Run<Java.Lang.Object>(() =>
        {
            lock (gate)
            {
                File.Delete(TokenFile);
            }
            return (Java.Lang.Object)null;
        }));
    }

    /// <summary>A message as Firebase delivers it: its data and, for a notification message, the notification part.</summary>
    public class RemoteMessage : Java.Lang.Object
    {
        private readonly Notification _notification;

        public RemoteMessage(IDictionary<string, string> data, Notification notification)
        {
            Data = data;
            _notification = notification;
        }

        public IDictionary<string, string> Data { get; }

        public Notification GetNotification() => _notification;

        /// <summary>Reads a message in Firebase's JSON form: {"notification": {"title", "body"}, "data": {key: value}}.</summary>
        public static RemoteMessage FromJson(string json)
        {
            using var document = JsonDocument.Parse(json);
            var root = document.RootElement.TryGetProperty("message", out var message) ? message : document.RootElement;
            var data = new Dictionary<string, string>();
            if (root.TryGetProperty("data", out var dataElement))
            {
                foreach (var property in dataElement.EnumerateObject())
                {
                    data[property.Name] = property.Value.ValueKind == JsonValueKind.String ? property.Value.GetString() : property.Value.GetRawText();
                }
            }
            Notification notification = null;
            if (root.TryGetProperty("notification", out var notificationElement))
            {
                string Text(string name) => notificationElement.TryGetProperty(name, out var value) ? value.GetString() : null;
                notification = new Notification(Text("title"), Text("body"));
            }
            return new RemoteMessage(data, notification);
        }

        public class Notification : Java.Lang.Object
        {
            public Notification(string title, string body)
            {
                Title = title;
                Body = body;
            }

            public string Title { get; }

            public string Body { get; }
        }
    }
}
