/*
 * Checks that the notification service pages through the notifications API and turns its JSON into
 * notification objects. The service comes from the SocialServices container, so its real
 * dependencies are used, and a SocialApiHost route answers with one canned body.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Loop.Core.Social.Notifications;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Loop.Tests.CoreSocial
{
    public class NotificationServiceTests
    {
        [Fact]
        public async Task Notifications_of_a_page_come_back_as_the_app_reads_them()
        {
            var api = new SocialApiHost();
            var notifications = SocialServices.Build(api).GetRequiredService<INotificationService>();
            // The array's second entry is null; the single-item assertion below expects the
            // service to leave it out of the result.
            api.On(HttpMethod.Get, "notifications/v1/notifications/get", @"[
                    { ""Id"": ""6f1c2a1e-0000-4000-8000-000000000001"", ""SentOn"": ""2024-03-04T10:05:00Z"",
                      ""Body"": ""Ann liked your post"", ""Metadata"": ""{\""type\"":4}"", ""IsRead"": true },
                    null ]");

            var result = await notifications.GetNotificationsAsync(skip: 20, take: 20);

            var query = api.RequestsTo("notifications/v1/notifications/get").Single().Query;
            Assert.Equal(("loop", "20", "20"), (query["targetApplication"], query["skip"], query["take"]));
            Assert.True(result.IsSuccess);
            var notification = Assert.Single(result.Data);
            Assert.Equal(Guid.Parse("6f1c2a1e-0000-4000-8000-000000000001"), notification.Id);
            // ToUniversalTime lets the comparison hold whether the parsed time comes back as local
            // or as UTC.
            Assert.Equal(new DateTime(2024, 3, 4, 10, 5, 0, DateTimeKind.Utc), notification.SentOn.ToUniversalTime());
            Assert.Equal("Ann liked your post", notification.Body);
            Assert.Equal("{\"type\":4}", notification.Metadata);
            Assert.True(notification.IsRead);
        }
    }
}
