/*
 * Plain push notification payload. Id and Metadata can only be set through Create, while Title and
 * Body stay writable.
 */
namespace Loop.App.Models.Notifications
{
	public class PushNotification : IPushNotification
	{
		public string? Id { get; private set; }
		public string? Title { get; set; }
		public string? Body { get; set; }
		public string? Metadata { get; private set; }

		public static PushNotification Create(string id, string title, string body, string metadata)
		{
			return new PushNotification
			{
				Id =  id, 
				Title = title,
				Body = body,
				Metadata = metadata
			};
		}
	}
}
