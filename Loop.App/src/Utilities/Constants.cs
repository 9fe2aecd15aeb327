/*
 * Collects shared fixed strings for the app: embedded resource names, message names, an HTTP
 * client name and the keys read from push notification payloads.
 */
namespace Loop.App.Utilities
{
    public static class Constants
    {
        public const string AppSettingsNamespace = "Loop.App.appsettings.json";
        public const string AppResourcesNamespace = "Loop.App.Resources.AppResources";
        public const string EffectsNamespace = "Loop.App.Effects";

        /// <summary>
        /// Expression-bodied, so these are not const: each returns its own property name, here
        /// "NotificationsUpdateBadge", fixed at compile time by nameof.
        /// </summary>
        public static string NotificationsUpdateBadge => nameof(NotificationsUpdateBadge);
        public static string MessagesUpdateBadge => nameof(MessagesUpdateBadge);

        public const string ImageClient = "ImageClient";

        public const string PushNotificationIdKey = "nid";
        public const string PushNotificationTitleKey = "title";
        public const string PushNotificationBodyKey = "body";
        public const string PushNotificationMetadataKey = "metadata";

        public const string MessagingCenterUserBlockedMessage = "UserBlockedMessage";
    }
}
