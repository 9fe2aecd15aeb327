using System.Threading.Tasks;
using Loop.Core.Common.Enums;
using Loop.Core.Http;
using Loop.Core.Social.Notifications;
using Loop.Core.Users;
using Xamarin.Essentials;

namespace Loop.App.Services.Notifications
{
    /// <summary>
    /// Keeps the device's push token and registers it with the notifications API for the
    /// signed-in user, so their notifications reach this device.
    /// </summary>
    public class NotificationDeviceRegistrationService : INotificationDeviceRegistrationService
    {
        private readonly INotificationApiClient _notificationApiClient;
        private readonly IUserContext _userContext;

        public NotificationDeviceRegistrationService(INotificationApiClient notificationApiClient, IUserContext userContext)
        {
            _notificationApiClient = notificationApiClient;
            _userContext = userContext;
        }

        public async Task UpdateToken(string token)
        {
            await _userContext.SetNotificationTokenAsync(token);
            await Register();
        }

        /// <summary>
        /// Registers the stored token of a signed-in user; without either there is nothing to
        /// register.
        /// </summary>
        public async Task Register()
        {
            var token = await _userContext.GetNotificationTokenAsync();
            if (!_userContext.LoggedIn || string.IsNullOrWhiteSpace(token))
            {
                return;
            }

            var deviceType = DeviceInfo.Platform == DevicePlatform.iOS ? MobileDeviceType.Ios : MobileDeviceType.Android;
            await _notificationApiClient.RegisterForNotificationsAsync(token, deviceType);
            _userContext.IsRegisteredForNotifications = true;
        }

        public Task Unregister()
        {
            _userContext.IsRegisteredForNotifications = false;
            return Task.CompletedTask;
        }
    }
}
