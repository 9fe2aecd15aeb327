/*
 * Edits the personal roster's filter settings on a copy. On a fresh navigation it takes the roster
 * and roster week screens from the parameters and copies the settings passed in, or else the
 * roster screen's own settings. It then reads the customer's features to decide which options to
 * show. Apply passes the edited copy to both screens through SetPersonalRosterFilter and closes
 * the modal, while Cancel only closes it. Both commands observe CanNavigate, which
 * NavigateBackModalAsync turns off during the close.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.App.ViewModels.Roster.Abstractions;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Personal;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Roster
{
    /// <summary>
    /// What the personal roster shows (booked duties, availabilities, cancelled duties, declined
    /// requests, week numbers, activity names), on a copy of the roster's settings: Apply hands the
    /// copy to the roster, which keeps and shows it; Cancel leaves the roster as it was. The
    /// availabilities, cancelled duties and declined requests are offered only where the
    /// organisation has them.
    /// </summary>
    public class PersonalRosterSettingsViewModel : BaseViewModel
    {
        private readonly ICustomerService _customerService;
        /// <summary>
        /// Either screen may be missing from the parameters; Apply then skips it.
        /// </summary>
        private IRosterViewModel _rosterViewModel;
        private IRosterWeekViewModel _rosterWeekViewModel;
        /// <summary>
        /// Starts as a default filter so bindings have an object before navigation fills it.
        /// </summary>
        private PersonalRosterFilter _personalRosterFilterSettings = new PersonalRosterFilter();
        private bool _showAvailabilities;
        private bool _showCancelledDuties;
        private bool _showDeniedDutyRequests;

        public PersonalRosterSettingsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ICustomerService customerService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _customerService = customerService;
            CancelCommand = new AsyncCommand(() => NavigateBackModalAsync(), () => CanNavigate).ObservesProperty(() => CanNavigate);
            ApplyFilterSettingsCommand = new AsyncCommand(ApplyAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);
        }

        public IAsyncCommand CancelCommand { get; }

        public IAsyncCommand ApplyFilterSettingsCommand { get; }

        public PersonalRosterFilter PersonalRosterFilterSettings
        {
            get => _personalRosterFilterSettings;
            set => SetProperty(ref _personalRosterFilterSettings, value);
        }

        public bool ShowAvailabilities
        {
            get => _showAvailabilities;
            set => SetProperty(ref _showAvailabilities, value);
        }

        public bool ShowCancelledDuties
        {
            get => _showCancelledDuties;
            set => SetProperty(ref _showCancelledDuties, value);
        }

        public bool ShowDeniedDutyRequests
        {
            get => _showDeniedDutyRequests;
            set => SetProperty(ref _showDeniedDutyRequests, value);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // Only a fresh navigation sets things up; any other mode keeps the edits made so far.
            if (parameters.GetNavigationMode() != NavigationMode.New)
            {
                return;
            }

            _rosterViewModel = parameters.GetValue<IRosterViewModel>(NavigationParameterKeys.RosterViewModel);
            _rosterWeekViewModel = parameters.GetValue<IRosterWeekViewModel>(NavigationParameterKeys.RosterWeekViewModel);
            var settings = parameters.GetValue<PersonalRosterFilter>(NavigationParameterKeys.PersonalRosterFilterSettings)
                           ?? _rosterViewModel?.PersonalRosterFilterSettings;
            // Edits land on the copy, not on the roster's own object, so Cancel discards them just
            // by closing. With no settings anywhere, a default filter is copied.
            PersonalRosterFilterSettings = Copy(settings ?? new PersonalRosterFilter());

            var features = (await _customerService.GetSelectedCustomerAsync())?.AppFeatures;
            // Availabilities show when either bank or substantive availability is enabled. A
            // missing customer, feature set or flag counts as off.
            ShowAvailabilities = features?.BankAvailability?.IsEnabled == true || features?.SubstantiveAvailability?.IsEnabled == true;
            ShowCancelledDuties = features?.CanViewCancelledDuties?.IsEnabled == true;
            ShowDeniedDutyRequests = features?.CanViewDeniedDutyRequests?.IsEnabled == true;
        }

        private async Task ApplyAsync()
        {
            // Both screens receive the same copied object.
            _rosterViewModel?.SetPersonalRosterFilter(PersonalRosterFilterSettings);
            _rosterWeekViewModel?.SetPersonalRosterFilter(PersonalRosterFilterSettings);
            await NavigateBackModalAsync();
        }

        private async Task NavigateBackModalAsync()
        {
            // Turning CanNavigate off disables both commands while the back navigation runs, so a
            // second tap cannot start another close. It is turned back on in finally even if the
            // navigation throws.
            CanNavigate = false;
            try
            {
                await NavigationService.GoBackAsync(useModalNavigation: true);
            }
            finally
            {
                CanNavigate = true;
            }
        }

        /// <summary>
        /// Copies the eight flags one by one. A flag added to PersonalRosterFilter must be added
        /// here too, or Apply resets it to its default.
        /// </summary>
        private static PersonalRosterFilter Copy(PersonalRosterFilter settings)
        {
            return new PersonalRosterFilter
            {
                ShowBookedDutiesAndUnAvailabilities = settings.ShowBookedDutiesAndUnAvailabilities,
                ShowAvailabilitiesExcludingBank = settings.ShowAvailabilitiesExcludingBank,
                ShowCancelledDuties = settings.ShowCancelledDuties,
                ShowStaffLeavePercentage = settings.ShowStaffLeavePercentage,
                ShowDeclinedDutyRequests = settings.ShowDeclinedDutyRequests,
                ShowWeekNumbers = settings.ShowWeekNumbers,
                ShowAvailableBankDuties = settings.ShowAvailableBankDuties,
                ShowActivityName = settings.ShowActivityName
            };
        }
    }
}
