using System;
using Loop.App.Models.Notifications;
using Loop.Core.Social.Notifications;
using Newtonsoft.Json.Linq;

namespace Loop.App.Services.Notifications
{
    /// <summary>
    /// Reads a notification's id, text and JSON metadata (its type, and the ids of the group, post,
    /// profile or message thread it is about, and the sender's image) into a NotificationModel.
    /// </summary>
    public class NotificationMapper
    {
        public static NotificationMapper Instance { get; } = new NotificationMapper();

        public NotificationModel Map(string id, string title, string body, string metadata)
        {
            Guid.TryParse(id, out var notificationId);
            var model = new NotificationModel { Id = notificationId, Title = title, Body = body, Metadata = metadata };

            JObject data = null;
            try
            {
                data = string.IsNullOrWhiteSpace(metadata) ? null : JObject.Parse(metadata);
            }
            catch (Newtonsoft.Json.JsonException)
            {
            }

            if (data != null)
            {
                if (Enum.TryParse(data.Value<string>("type"), true, out NotificationType type))
                {
                    model.Type = type;
                }

                model.GroupId = data.Value<int?>("groupId");
                model.PostId = data.Value<int?>("postId");
                model.ProfileId = data.Value<int?>("profileId");
                model.ThreadId = data.Value<int?>("threadId");
                model.SenderImage = data.Value<string>("senderImage");
                model.Title ??= data.Value<string>("title");
            }

            return model;
        }
    }
}
