/*
 * Checks how push notification fields are read on Android. They come from a launch intent's nid,
 * title, body and metadata extras, or from a Firebase RemoteMessage whose data entries take
 * precedence over its notification part.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Firebase.Messaging;
using Loop.Droid.Services.PushNotifications;
using Xunit;

namespace Loop.Tests.Droid
{
    public class PushNotificationTests
    {
        /// <summary>
        /// The metadata is passed through as an opaque string; the tests only check that it comes
        /// back unchanged.
        /// </summary>
        private const string Metadata = "{\"type\":\"Post\",\"postId\":7}";

        [Fact]
        public void Launch_intent_extras_give_the_push_notification()
        {
            var id = Guid.NewGuid().ToString();
            var intent = new Intent()
                .PutExtra("nid", id)
                .PutExtra("title", "New post")
                .PutExtra("body", "Ann posted")
                .PutExtra("metadata", Metadata);

            var notification = PushNotificationExtensions.ExtractPushNotification(intent);

            Assert.Equal(id, notification.Id);
            Assert.Equal("New post", notification.Title);
            Assert.Equal("Ann posted", notification.Body);
            Assert.Equal(Metadata, notification.Metadata);
        }

        [Fact]
        public void Launch_intent_without_push_extras_gives_none()
        {
            // With no extras at all, or only unrelated ones, extraction is expected to give null
            // rather than an empty notification.
            Assert.Null(PushNotificationExtensions.ExtractPushNotification(new Intent()));
            Assert.Null(PushNotificationExtensions.ExtractPushNotification(new Intent().PutExtra("other", "x")));
        }

        [Fact]
        public void Firebase_message_data_wins_over_its_notification_part()
        {
            var id = Guid.NewGuid();
            // The data has no body entry, so Body is expected from the notification part while
            // Title comes from the data.
            var message = new RemoteMessage(
                new Dictionary<string, string> { ["nid"] = id.ToString(), ["title"] = "Data title", ["metadata"] = Metadata },
                new RemoteMessage.Notification("Shown title", "Shown body"));

            var notification = CustomNotificationBuilder.Build(message);

            Assert.Equal(id.ToString(), notification.Id);
            Assert.Equal("Data title", notification.Title);
            Assert.Equal("Shown body", notification.Body);
            Assert.Equal(Metadata, notification.Metadata);
        }
    }
}
