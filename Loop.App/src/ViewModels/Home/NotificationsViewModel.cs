/*
 * Backs the notifications screen. It loads pages of notifications from the notification service,
 * maps them to display models and keeps them in an observable collection that the page binds to.
 * On arrival it first handles any notification passed in as a parameter. It loads the first page
 * only while the list is empty and can mark everything as read. Opening the options popup or
 * selecting a notification sets CanNavigate false around the awaited work, which disables both
 * commands until it finishes. A refresh request received on arrival is remembered and handed on
 * when the page is left.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.App.Models.Notifications;
using Loop.App.Mvvm;
using Loop.App.Services;
using Loop.App.Services.Notifications;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Notifications;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Extensions;
using Loop.Framework.Core.Navigation;
using Xamarin.Forms.Internals;

namespace Loop.App.ViewModels.Home
{
    public class NotificationsViewModel : BaseCollectionViewModel, IBackButtonAware
    {
        /// <summary>
        /// Set once a RefreshProfile parameter of true arrives and never cleared here, so every
        /// later navigation away from this page carries the flag.
        /// </summary>
        private bool _refreshTimeline;
        private ObservableRangeCollection<NotificationModel> _notifications;

        private IAsyncCommand _navigateToNotificationsOptionsCommand;
        private IAsyncCommand<NotificationModel> _notificationSelectedCommand;

        private readonly INotificationService _notificationService;
        private readonly IPopupNavigationService _popupNavigationService;
        private readonly INotificationHandler _notificationHandler;
        private readonly INotificationModelMapper _notificationModelMapper;
        private readonly INotificationBadgeService _notificationBadgeService;

        public NotificationsViewModel(INavigationService navigationService,
                                      ILocalizationService localizationService,
                                      IConnectivityService connectivityService,
                                      ICancellationTokenManager cancellationTokenManager,
                                      INotificationService notificationService,
                                      IPopupNavigationService popupNavigationService,
                                      INotificationHandler notificationHandler,
                                      INotificationModelMapper notificationModelMapper,
                                      INotificationBadgeService notificationBadgeService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _notificationService = notificationService;
            _popupNavigationService = popupNavigationService;
            _notificationHandler = notificationHandler;
            _notificationModelMapper = notificationModelMapper;
            _notificationBadgeService = notificationBadgeService;
            Notifications = new ObservableRangeCollection<NotificationModel>();
            // Registers named tokens for the selection and mark-all operations; the names must
            // match the ones later passed to GetCancellationToken.
            CancellationTokenManager.AddCancellationTokens("NotificationSelectedAsync",
                                                           nameof(MarkAllNotificationsAsRead));
        }
      
        #region -- IBackButtonAware implementation --

        public bool NeedsUserConfirmationToNavigateBack { get; set; }

        #endregion

        #region -- Public properties --

        public ObservableRangeCollection<NotificationModel> Notifications
        {
            get => _notifications;
            set => SetProperty(ref _notifications, value);
        }

        #endregion

        #region -- Public commands --

        /// <summary>
        /// Created lazily and cached; its can-execute is re-evaluated whenever CanNavigate changes,
        /// so it is disabled while a popup or selection is in progress.
        /// </summary>
        public IAsyncCommand NavigateToNotificationsOptionsCommand =>
            _navigateToNotificationsOptionsCommand ??= new AsyncCommand(async () => await NavigateToNotificationsOptions(),
                                      () => CanNavigate)
                       .ObservesProperty(() => CanNavigate);

        public IAsyncCommand<NotificationModel> NotificationSelectedCommand =>
            _notificationSelectedCommand ??= new AsyncCommand<NotificationModel>(async arg => await NotificationSelectedAsync(arg),
                                                          arg => CanNavigate)
                      .ObservesProperty(() => CanNavigate);

        #endregion
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {            
            await NavigationService.TrackAlsatoEvent("NavigatedToNotificationsPage");
            await Task.Run(() => OnInitialized());
            // A notification handed over in the navigation parameters is handled before the list
            // is loaded.
            if (parameters.TryGetValue<NotificationModel>(NavigationParameterKeys.Notification, out var notification) &&
                notification != null)
            {
                await NotificationSelectedAsync(notification);
            }

            // Only a visit with an empty list fetches; returning to the page keeps the items
            // already loaded instead of refetching them.
            if (!Notifications.Any())
            {
                await GetItemsAsync(true);
            }

            if (parameters.TryGetValue(NavigationParameterKeys.RefreshProfile, out bool refreshProfile))
            {
                if (refreshProfile)
                {
                    _refreshTimeline = true;
                }                
            }

            // Badge and read state are reset only when the flag is both present and true.
            if (parameters.TryGetValue(NavigationParameterKeys.MarkAllAsRead, out bool markAllAsRead) & markAllAsRead)
            {
                MarkAllNotificationsAsRead();
            }
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
            if (_refreshTimeline)
            {
                parameters.Add(NavigationParameterKeys.RefreshProfile, true);
            }
        }
        
        /// <summary>
        /// With refresh true, the returned page replaces the list; with false it is appended. A
        /// failed response or null data leaves the list untouched, but the paging counter and the
        /// empty state are still recalculated.
        /// </summary>
        protected override async Task GetItemsAsync(bool refresh = false)
        {
            IsBusy = true;

            var response = await _notificationService.GetNotificationsAsync(NumberOfItemsToSkip, NumberOfItemsToFetch, GetCancellationToken("GetItemsAsync"));

            if (response.IsSuccess && response.Data != null)
            {
                // A null mapping result becomes an empty list, so ReplaceRange and AddRange always
                // receive a sequence.
                var notifications = _notificationModelMapper.Map(response.Data)?.ToList() ?? new List<NotificationModel>();
                if (refresh)
                { 
                    Notifications.ReplaceRange(notifications); 
                }
                else
                { 
                    Notifications.AddRange(notifications); 
                }

                SetRemainingItemsThreshold(notifications); 
            }

            // Stores the number of full pages loaded, using integer division. With 20 per fetch,
            // 40 items give 2 and 45 items also give 2.
            NumberOfItemsToSkip = Notifications.Count() / NumberOfItemsToFetch;
            IsEmpty = !Notifications.Any();
            IsBusy = false;
        }

        /// <summary>
        /// Switches to the Messages tab and returns true to report that the back press was handled.
        /// </summary>
        public async Task<bool> OnBackButtonPress()
        {
            await NavigationService.SelectTabAsync(NavigationRoutes.Messages);
            return true;
        }

        private async Task NavigateToNotificationsOptions()
        {
            CanNavigate = false;
            await _popupNavigationService.NavigateAsync(NavigationRoutes.NotificationsOptionsPopup);
            CanNavigate = true;
        }
        
        /// <summary>
        /// Shows the busy state and blocks both commands for the duration of the handler call,
        /// which decides what opening this notification does.
        /// </summary>
        private async Task NotificationSelectedAsync(NotificationModel notification)
        {
            IsBusy = true;
            CanNavigate = false;
            await _notificationHandler.Handle(notification);
            CanNavigate = true;
            IsBusy = false;
        }

        /// <summary>
        /// The badge count and the local read flags change at once. The server call is not awaited,
        /// so this method returns before the server responds.
        /// </summary>
        private void MarkAllNotificationsAsRead()
        {
            _notificationBadgeService.SetNotificationsCount(0);

            Notifications.ForEach(x => x.IsRead = true);

            _notificationService.MarkAllNotificationsAsRead(GetCancellationToken(nameof(MarkAllNotificationsAsRead))).SafeFireAndForget();
        }
    }
}
