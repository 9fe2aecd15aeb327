/*
 * Reads the selected customer's app features when the popup is opened anew and exposes one Can
 * flag per action, each computed from those features. Because the flags are computed rather than
 * stored, OnNavigatedTo raises a change for each after loading. Page actions go through
 * NavigationCommand, which keeps CanNavigate false while the navigation runs. Option keys instead
 * close the popup with that key set to true, for the roster screen to handle.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Features;
using Loop.Core.Roster.Models.Leave;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Home.Popups
{
    /// <summary>
    /// The roster's action sheet: the actions the selected organisation's features allow (clock in
    /// or out, request leave, request a duty, record availability) and refreshing the roster.
    /// Request duty and refresh go back to the roster as the chosen key (RequestDutyOpenRosters or
    /// NeedsRefresh) set to true; the others open their screens.
    /// </summary>
    public class RosterActionsPopupViewModel : BasePopupViewModel
    {
        private readonly ICustomerService _customerService;
        private AppFeatures _features;
        private IAsyncCommand _clockInOutCommand;
        private IAsyncCommand _requestAnnualLeaveCommand;
        private IAsyncCommand _requestStudyLeaveCommand;
        private IAsyncCommand _requestOtherLeaveCommand;
        private IAsyncCommand _navigateToRecordAvailabilityCommand;
        private IAsyncCommand<string> _selectOptionByKeyCommand;

        public RosterActionsPopupViewModel(IPopupNavigationService popupNavigationService,
            ILocalizationService localizationService,
            ICustomerService customerService)
            : base(popupNavigationService, localizationService)
        {
            _customerService = customerService;
        }

        /// <summary>
        /// Clock in or out depends only on its own toggle, not on base rostering being available.
        /// </summary>
        public bool CanClockInOut => _features?.TimeclocksClockInAndOut?.IsEnabled == true;

        /// <summary>
        /// IsRosteringAvailable is false when _features is null, and &amp;&amp; stops there, so the
        /// direct _features reads on these lines run only with features loaded.
        /// </summary>
        public bool CanRequestAnnualLeave => IsRosteringAvailable && _features.AnnualLeave?.IsEnabled == true;

        public bool CanRequestStudyLeave => IsRosteringAvailable && _features.StudyDays?.IsEnabled == true;

        public bool CanRequestOtherLeave => IsRosteringAvailable && _features.CanViewOtherLeave?.IsEnabled == true;

        public bool CanRequestDuty => IsRosteringAvailable && _features.RequestDuty?.IsEnabled == true;

        /// <summary>
        /// Either kind of availability, bank or substantive, is enough.
        /// </summary>
        public bool CanRecordAvailability => IsRosteringAvailable
            && (_features.BankAvailability?.IsEnabled == true || _features.SubstantiveAvailability?.IsEnabled == true);

        public IAsyncCommand ClockInOutCommand => _clockInOutCommand ??= NavigationCommand(() => PopupNavigationService.NavigateAsync(NavigationRoutes.ClockInOut));

        public IAsyncCommand RequestAnnualLeaveCommand => _requestAnnualLeaveCommand ??= NavigationCommand(() => RequestLeaveAsync(LeaveType.Annual));

        public IAsyncCommand RequestStudyLeaveCommand => _requestStudyLeaveCommand ??= NavigationCommand(() => RequestLeaveAsync(LeaveType.Study));

        public IAsyncCommand RequestOtherLeaveCommand => _requestOtherLeaveCommand ??= NavigationCommand(() => RequestLeaveAsync(LeaveType.Other));

        public IAsyncCommand NavigateToRecordAvailabilityCommand => _navigateToRecordAvailabilityCommand ??= NavigationCommand(
            () => PopupNavigationService.NavigateAsync(NavigationRoutes.RecordAvailability));

        /// <summary>
        /// The key becomes the parameter name on the way back; the roster screen reads
        /// RequestDutyOpenRosters and NeedsRefresh this way, each as a true bool.
        /// </summary>
        public IAsyncCommand<string> SelectOptionByKeyCommand => _selectOptionByKeyCommand ??= new AsyncCommand<string>(
            key => CloseAsync(new NavigationParameters { { key, true } }), _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Only a new navigation loads features; a return to this popup keeps the ones already
            // loaded.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                _features = (await _customerService.GetSelectedCustomerAsync())?.AppFeatures;
                // The Can properties are computed from _features, so the view sees new values only
                // through these notifications.
                RaisePropertyChanged(nameof(CanClockInOut));
                RaisePropertyChanged(nameof(CanRequestAnnualLeave));
                RaisePropertyChanged(nameof(CanRequestStudyLeave));
                RaisePropertyChanged(nameof(CanRequestOtherLeave));
                RaisePropertyChanged(nameof(CanRequestDuty));
                RaisePropertyChanged(nameof(CanRecordAvailability));
            }
        }

        private bool IsRosteringAvailable => _features?.BaseRosteringFeaturesAvailable() == true;

        /// <summary>
        /// A page route closes this popup on its way.
        /// </summary>
        private Task RequestLeaveAsync(LeaveType leaveType)
        {
            return PopupNavigationService.NavigateAsync(NavigationRoutes.RequestLeave, new NavigationParameters
            {
                { NavigationParameterKeys.LeaveType, leaveType }
            });
        }

        /// <summary>
        /// Wraps a navigation so that CanNavigate is false while it runs, which disables every
        /// command observing it and blocks a second tap; the finally restores it even when the
        /// navigation throws.
        /// </summary>
        private IAsyncCommand NavigationCommand(System.Func<Task> navigation)
        {
            return new AsyncCommand(async () =>
            {
                CanNavigate = false;
                try
                {
                    await navigation();
                }
                finally
                {
                    CanNavigate = true;
                }
            }, () => CanNavigate).ObservesProperty(() => CanNavigate);
        }
    }
}
