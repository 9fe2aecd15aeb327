/*
 * Pressing the clock button opens a confirmation popup that carries the local time at the moment
 * of pressing. When that popup closes with Confirmed and a time, OnNavigatedTo hands the time to
 * RecordAsync. RecordAsync sends the time, the selected organisation and the person id to the time
 * clock service. The outcome then opens either the success popup with the same time or the error
 * popup with the messages. IsBusy is set by RecordAsync and observed by the command, which keeps
 * the button disabled while a recording is being sent.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Common.Tabs;
using Loop.Core.Roster.Services;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.TimeClocks
{
    /// <summary>
    /// Clocking in or out: the button asks to confirm the time, the confirmed time is recorded as
    /// an attendance event for the signed-in person, and a popup tells how it went.
    /// </summary>
    public class ClockInOutViewModel : BaseViewModel
    {
        private readonly IPopupNavigationService _popupNavigationService;
        private readonly ICustomerService _customerService;
        private readonly ITimeClockService _timeClockService;
        private readonly IUserContext _userContext;
        private int _selectedTab;
        private IAsyncCommand _clockInOutCommand;

        public ClockInOutViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPopupNavigationService popupNavigationService,
            ICustomerService customerService,
            ITimeClockService timeClockService,
            IUserContext userContext)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _popupNavigationService = popupNavigationService;
            _customerService = customerService;
            _timeClockService = timeClockService;
            _userContext = userContext;
            Tabs = new ObservableCollection<string> { LocalizationService.Translate("Upcoming") };
        }

        public ObservableCollection<string> Tabs { get; }

        public int SelectedTab
        {
            get => _selectedTab;
            set
            {
                SetProperty(ref _selectedTab, value);
                // IsUpcomingVisible is computed from SelectedTab and has no change notification of
                // its own, so it is raised here for bindings to re-read it. This happens even when
                // SetProperty found the value unchanged.
                RaisePropertyChanged(nameof(IsUpcomingVisible));
            }
        }

        /// <summary>
        /// SelectedTab is an index into Tabs, and Tabs holds only one translated entry. This is
        /// true when that index equals the Upcoming value of ClockInOutTab.
        /// </summary>
        public bool IsUpcomingVisible => SelectedTab == (int)ClockInOutTab.Upcoming;

        /// <summary>
        /// The command is built once, on first read. DateTime.Now is read inside the lambda, so the
        /// time is taken when the button runs, not when the command was created. Its enabled state
        /// is re-evaluated whenever CanNavigate or IsBusy changes.
        /// </summary>
        public IAsyncCommand ClockInOutCommand => _clockInOutCommand ??= new AsyncCommand(
            () => _popupNavigationService.NavigateAsync(NavigationRoutes.ClockInOutPopup, new NavigationParameters { { NavigationParameterKeys.EventTime, DateTime.Now } }),
            () => CanNavigate && !IsBusy).ObservesProperty(() => CanNavigate).ObservesProperty(() => IsBusy);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // All three conditions must hold: the page is being returned to, the popup handed back
            // Confirmed true, and an EventTime came with it. Any other arrival only runs the base
            // handling and records nothing.
            if (parameters.GetNavigationMode() == NavigationMode.Back
                && parameters.GetValue<bool>(NavigationParameterKeys.Confirmed)
                && parameters.TryGetValue(NavigationParameterKeys.EventTime, out DateTime eventTime))
            {
                // OnNavigatedTo is async void, so the navigation does not wait for the recording
                // to finish.
                await RecordAsync(eventTime);
            }
        }

        private async Task RecordAsync(DateTime eventTime)
        {
            IsBusy = true;
            var customer = await _customerService.GetSelectedCustomerAsync();
            // The result of TryParse is ignored. An id of "1234" sends 1234, while a missing or
            // non-numeric id leaves personId at 0, and 0 is still sent.
            int.TryParse(_userContext.HealthRosterPersonId, out var personId);
            var result = await _timeClockService.ProcessAttendanceEventAsync(customer, eventTime, personId);
            IsBusy = false;

            // A null result and a result with IsSuccess false both take the error branch.
            if (result?.IsSuccess == true)
            {
                // The success popup gets the time the user confirmed, not a time returned by the
                // service.
                await _popupNavigationService.NavigateAsync(NavigationRoutes.ClockInOutSuccessPopup, new NavigationParameters { { NavigationParameterKeys.EventTime, eventTime } });
            }
            else
            {
                // The popup shows the result's Errors. When the result or its Errors is null, it
                // shows a single translated unknown-error message instead.
                await _popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
                {
                    { NavigationParameterKeys.Messages, result?.Errors ?? new List<string> { LocalizationService.Translate("RestApiUnknownErrorMessage") } }
                });
            }
        }
    }
}
