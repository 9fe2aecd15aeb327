/*
 * Registers and unregisters the device for remote notifications through Firebase Messaging and a
 * device registration service taken from the app's static service provider. Registration needs a
 * logged-in user and granted notification permission, then sends a token to the registration
 * service. Unregistering clears the app badge, unregisters the device and deletes the Firebase
 * token. Both token steps retry up to three times, logging each failure to analytics and waiting
 * three seconds after each one.
 */
using Android.Gms.Extensions;
using Firebase.Messaging;
using Loop.App.Services;
using Loop.App.Services.Notifications;
using Loop.Core.Abstractions;
using Loop.Core.Social.Notifications;
using Loop.Core.Users;
using Loop.Droid.Extensions;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Threading.Tasks;

namespace Loop.Droid.Services.PushNotifications
{
    public class PushNotificationRegistrationService : IPushNotificationRegistrationService
    {
        private readonly IPermissionService _permissionService;
        private readonly IUserContext _userContext;
        private readonly IAppEventAnalytics _appEventAnalytics;

        public PushNotificationRegistrationService(IPermissionService permissionService, IUserContext userContext, IAppEventAnalytics appEventAnalytics)
        {
            _permissionService = permissionService;
            _userContext = userContext;
            _appEventAnalytics = appEventAnalytics;
        }

        public async Task RegisterForRemoteNotifications()
        {
            if (!_userContext.LoggedIn || !await _permissionService.RequestNotificationPermissionAsync())
                return;

            // If the provider or the registration service is missing, the method does nothing
            // more.
            if (App.App.ServiceProvider?.GetService(typeof(INotificationDeviceRegistrationService)) is INotificationDeviceRegistrationService notificationDeviceRegistrationService)
            {
                int retryAttempts = 0;
                while (retryAttempts < 3)
                {
                    try
                    {
                        var userContext = App.App.ServiceProvider.GetRequiredService<IUserContext>();
                        // A stored token is used first. Firebase is asked for a token only when
                        // the stored one is null, empty or whitespace, and its result, even if
                        // null, is sent as it is.
                        var token = await userContext.GetNotificationTokenAsync().ConfigureAwait(false);
                        if (string.IsNullOrWhiteSpace(token))
                            token = (await FirebaseMessaging.Instance.GetToken())?.ToString();

                        await notificationDeviceRegistrationService.UpdateToken(token).ConfigureAwait(false);
                        break;
                    }
                    catch (Exception ex)
                    {
                        _appEventAnalytics.TrackEvent("RegisterForRemoteNotificationsError", new System.Collections.Generic.Dictionary<string, string>()
                        {
                            {"Exception", ex.Message }
                        });

                        // No failure escapes this loop. After the third failure the loop ends,
                        // having waited three seconds after each failure, nine seconds in all.
                        retryAttempts++;
                        await Task.Delay(3000);
                    }
                }
            }
        }

        public async Task UnRegisterForRemoteNotifications()
        {
            var notificationBadgeService = App.App.ServiceProvider?.GetService(typeof(INotificationPlatformBadgeService)) as INotificationPlatformBadgeService;
            var notificationDeviceRegistrationService = App.App.ServiceProvider?.GetService(typeof(INotificationDeviceRegistrationService)) as INotificationDeviceRegistrationService;

            // This runs first, so the badge is cleared even when no registration service is found.
            notificationBadgeService?.UpdateAppBadge(0);

            if (notificationDeviceRegistrationService != null)
            {
                // Unregister runs once, outside the retry loop, so an exception here propagates
                // and the Firebase token is not deleted.
                await notificationDeviceRegistrationService.Unregister();

                int retryAttempts = 0;
                while (retryAttempts < 3)
                {
                    try
                    {
                        await FirebaseMessaging.Instance.DeleteToken().ToAwaitableTask();
                        break;
                    }
                    catch (Exception ex)
                    {
                        _appEventAnalytics.TrackEvent("UnregisterForRemoteNotificationsError", new System.Collections.Generic.Dictionary<string, string>()
                        {
                            {"Exception", ex.Message }
                        });

                        retryAttempts++;
                        await Task.Delay(3000);
                    }
                }
            }
        }
    }
}
