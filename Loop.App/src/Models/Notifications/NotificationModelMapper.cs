/*
 * Converts stored notifications and incoming push notifications into display models. Parsing of
 * body and metadata is delegated to the shared NotificationMapper, and this mapper then fills in
 * the read state, a local display date and a resolved sender image URL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Loop.App.Services.Notifications;
using Loop.Core.Abstractions;
using Loop.Core.Social.Notifications;

namespace Loop.App.Models.Notifications
{
	public class NotificationModelMapper : INotificationModelMapper
	{
		private readonly IImageUrlHelper _imageUrlHelper;

		public NotificationModelMapper(IImageUrlHelper imageUrlHelper)
		{
			_imageUrlHelper = imageUrlHelper;
		}

		public NotificationModel Map(Notification element)
		{
			if (element == null)
				return null;

			var notification = NotificationMapper.Instance.Map(element.Id.ToString(), null, element.Body, element.Metadata);
			notification.IsRead = element.IsRead;
			// A time from today is shown as 24-hour hours and minutes; any other day is shown as
			// month name, two-digit day and year.
			notification.Date = element.SentOn.ToLocalTime().Date == DateTime.Today ? element.SentOn.ToLocalTime().ToString("HH:mm") : element.SentOn.ToLocalTime().Date.ToString("MMMM dd, yyyy");
			notification.SenderImage = _imageUrlHelper.GetSocialImageUrl(notification.SenderImage);

			return notification;
		}

		public NotificationModel Map(IPushNotification pushNotification)
		{
			// A missing or unparsable id leaves the Guid empty, and the default SentOn makes the
			// date show as a full date rather than a time.
			Guid.TryParse(pushNotification?.Id, out var id);

			return Map(new Notification
			{
				Id = id,
				Body = pushNotification?.Body,
				Metadata = pushNotification?.Metadata,
				SentOn = default,
				IsRead = false
			});
		}

		public IEnumerable<NotificationModel> Map(IEnumerable<Notification> elements)
		{
			// A null sequence gives an empty list, and null elements map to null entries.
			var models = elements?.Select(Map).ToList();
			models ??= new List<NotificationModel>();

			return models;
		}
	}
}
