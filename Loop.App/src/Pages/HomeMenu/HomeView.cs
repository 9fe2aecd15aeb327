/*
 * Keeps the home view's busy state in step with background loading. The constructor subscribes one
 * handler to a view-model property-change event and to five profile and media background-task
 * events. That handler updates IsBusy on the main thread: an IsLoading change copies
 * Source.IsLoading into it, and any of the background-task events clears it. Services and the
 * logger are resolved from App.Services on every property read rather than stored.
 */
using Loop.App.Services;
using Loop.App.Services.Layouts;
using Loop.App.Utilities.Abstractions;
using Loop.App.ViewModels.Home;
using Loop.Core.Devotion.Events;
using Loop.Core.Menu.Profile.Events;
using Loop.Framework.Abstractions.Notifications;
using Loop.Framework.Common.Extensions;
using Loop.Framework.Core.Abstractions.UI;
using Loop.Framework.Core.Extensions;
using Microsoft.Extensions.Logging;
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.HomeMenu
{
    public partial class HomeView
    {
        protected INotificationService NotificationService => App.Services.Resolve<INotificationService>();
        private ProfileBackgroundTaskService ProfileBackgroundTaskService => App.Services.Resolve<ProfileBackgroundTaskService>();
        private MediaBackgroundTaskService MediaBackgroundTaskService => App.Services.Resolve<MediaBackgroundTaskService>();
        private ILayoutFactory LayoutFactory => App.Services.Resolve<ILayoutFactory>();
        /// <summary>
        /// Builds a new logger on each access; with no factory resolved, the null-conditional
        /// yields null and every logging call below is skipped.
        /// </summary>
        private ILogger Logger => App.Services.Resolve<ILoggerFactory>()?.CreateLogger(nameof(HomeView));

        public HomeView()
        {
            InitializeComponent();
            // With a null notification service, the ?. skips each subscription, so none of these
            // events reach the handler.
            NotificationService?.Subscribe(nameof(HomeViewModel.PropertyChanged), EventReceived);
            NotificationService?.Subscribe(ProfileBackgroundTaskService.LoadInitialEventName, EventReceived);
            NotificationService?.Subscribe(ProfileBackgroundTaskService.LoadUpdateEventName, EventReceived);
            NotificationService?.Subscribe(MediaBackgroundTaskService.NotifyUpcomingLatestMediaEventName, EventReceived);
            NotificationService?.Subscribe(MediaBackgroundTaskService.LoadFirstMediasEventName, EventReceived);
            NotificationService?.Subscribe(MediaBackgroundTaskService.LoadMoreMediasEventName, EventReceived);
        }

        private void EventReceived(object sender, object e)
        {
            try
            {
                // A null payload is logged and dropped before any main-thread work is scheduled.
                if (e == null)
                {
                    Logger?.LogInformation($"[{nameof(HomeView)}] Event is NULL");
                    return;
                }

                // UI state changes on the main thread. The catch below covers only the work up to
                // scheduling, since the lambda runs later outside this try.
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (e is PropertyChangedEventArgs pe)
                    {
                        // Any other property name falls through to the type switch below, which
                        // matches none of its cases and does nothing.
                        switch (pe.PropertyName)
                        {
                            case nameof(HomeViewModel.IsLoading):
                                IsBusy = Source.IsLoading;
                                return;
                        }
                    }

                    switch (e)
                    {
                        case MediaBackgroundTaskService.NotifyUpcomingLatestMediaEvent notifyUpcomingMedia:
                        case MediaBackgroundTaskService.LoadFirstMediasEvent loadFirstMedias:
                        case MediaBackgroundTaskService.LoadMoreMediasEvent loadMoreMedias:
                        case ProfileBackgroundTaskService.LoadInitialEvent loadInitialProfile:
                        case ProfileBackgroundTaskService.LoadUpdateEvent loadUpdateProfile:
                            // A finished load from either background service ends the busy state,
                            // whatever Source.IsLoading currently holds.
                            if (IsBusy) IsBusy = false;
                            break;
                    }
                });
            }
            catch (Exception ex)
            {
                Logger?.LogError(ex, $"[{nameof(HomeView)}]");
            }
        }
    }
}
