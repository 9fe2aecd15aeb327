/*
 * Collects a worked shift's date, start, end and comments and sends it to the timesheets service
 * as a new duty. On first arrival, OnNavigatedTo copies the available shift, the date, the posting
 * week and the posting from the navigation parameters. AddDuty later builds the request from those
 * values and the edited times, locks the form, and opens a success or error popup that carries the
 * week and posting along. Coming back from a popup with ShouldNavigateBack set to true closes this
 * page, and Cancel simply goes back.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.AddTimesheetDuty
{
    /// <summary>
    /// View model for adding a worked shift with start, end and comments to the timesheet.
    /// </summary>
    public class AddTimesheetDutyViewModel : BaseViewModel, IAddTimesheetDutyViewModel
    {
        private readonly ITimesheetsService _timesheetsService;
        private readonly ILocalizationService _localizationService;

        /// <summary>
        /// Both times are seeded from the chosen shift's strings on arrival and are sent back as
        /// "hh:mm" text.
        /// </summary>
        private TimeSpan _startTime;
        private TimeSpan _endTime;
        private string _comments;
        /// <summary>
        /// Posting week and posting are never sent in the request; they are only handed on to the
        /// result popups.
        /// </summary>
        private RosterPeriodDto _selectedPostingWeek;
        private PostingModel _selectedPosting;
        /// <summary>
        /// Starts enabled, unlike the absence page, because no reason needs to be chosen first.
        /// </summary>
        private bool _isAddButtonEnabled = true;

        public AddTimesheetDutyViewModel
            (ICancellationTokenManager cancellationTokenManager, 
            ILocalizationService localizationService,
            IAddTimesheetDutyPresenter presenter, 
            IAddTimesheetDutyNavigator navigator,
            ITimesheetsService timesheetsService)
            : base(cancellationTokenManager)
        {
            Presenter = presenter;
            Navigator = navigator;
            Setup(presenter, navigator);
            _timesheetsService = timesheetsService;
            _localizationService = localizationService;
            
            CancelCommand = new AsyncCommand(Cancel);
            // AddDuty has no CanExecute guard; repeated taps are blocked only by
            // IsAddButtonEnabled in the UI.
            AddDutyCommand = new AsyncCommand(AddDuty);
        }

        /// <summary>
        /// This is a plain auto-property with no change notification, so OnNavigatedTo raises
        /// PropertyChanged for it by hand after setting it.
        /// </summary>
        public DateTime SelectedDate { get; set; }

        public string Comments
        {
            get => _comments;
            set => SetProperty(ref _comments, value);
        }

        public TimeSpan StartTime
        {
            get => _startTime;
            set => SetProperty(ref _startTime, value);
        }

        public TimeSpan EndTime
        {
            get => _endTime;
            set => SetProperty(ref _endTime, value);
        }

        public bool IsAddButtonEnabled
        {
            get => _isAddButtonEnabled;
            set => SetProperty(ref _isAddButtonEnabled, value);
        }
        
        /// <summary>
        /// This stays null when no shift was passed, and the request then sends 0 for both
        /// PostingId and ShiftId.
        /// </summary>
        private AvailableShift SelectedAvailableShift { get; set; }

        public IAsyncCommand CancelCommand { get; }

        public ICommand AddDutyCommand { get; }

        public IAddTimesheetDutyPresenter Presenter { get; }

        public IAddTimesheetDutyNavigator Navigator { get; }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // Only a new navigation reads the page context, so returning from a popup does not
            // overwrite edited times or comments.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                if (parameters.TryGetValue<AvailableShift>(NavigationParameterKeys.AvailableShift, out var selectedAvailableShift))
                {
                    SelectedAvailableShift = selectedAvailableShift;
                    // Shift times are parsed strictly, so a malformed Start or End throws here
                    // inside async void.
                    StartTime = TimeSpan.Parse(selectedAvailableShift.Start);
                    EndTime = TimeSpan.Parse(selectedAvailableShift.End);
                }

                if (parameters.TryGetValue<DateTime>(NavigationParameterKeys.SelectedDate, out var selectedDate))
                {
                    SelectedDate = selectedDate;
                    OnPropertyChanged(nameof(SelectedDate));
                }

                if (parameters.TryGetValue<RosterPeriodDto>(NavigationParameterKeys.SelectedPostingWeek,
                    out var selectedPostingWeek))
                {
                    _selectedPostingWeek = selectedPostingWeek;
                }

                if (parameters.TryGetValue<PostingModel>(NavigationParameterKeys.SelectedPosting,
                    out var selectedPosting))
                {
                    _selectedPosting = selectedPosting;
                }

                // This return keeps a first arrival from reaching the back-navigation check below.
                return;
            }
            
            // Returning from the success popup closes this form too; the error popup returns
            // without the flag.
            if (parameters.TryGetValue<bool>(NavigationParameterKeys.ShouldNavigateBack, out var shouldNavigateBack)
                && shouldNavigateBack)
            {
                await Navigator.GoBack(parameters);
            }
        }

        private async Task AddDuty()
        {
            // The button, loading state, busy flag and navigation are locked before the request is
            // sent.
            IsAddButtonEnabled = false;
            
            Presenter.SetLoadingState();
            IsBusy = true;
            CanNavigate = false;

            // "hh" is the TimeSpan hours component, 00 to 23, so 9h05m gives "09:05" and any whole
            // days are dropped. A null Comments value is sent as an empty string.
            var model = new AddTimesheetDutyDto
            {
                PostingId = SelectedAvailableShift?.PostingID ?? 0,
                ShiftId = SelectedAvailableShift?.ID ?? 0,
                Start = StartTime.ToString("hh\\:mm"),
                End = EndTime.ToString("hh\\:mm"),
                On = SelectedDate,
                Comments = Comments ?? string.Empty,
                LockVersion = 0
            };

            var result = await _timesheetsService.AddTimesheetDutyAsync(model);

            // A null result counts as a failure and falls through to the error popup.
            if (result?.IsSuccess == true)
            {
                await Navigator.NavigateToSuccessPopupPage(
                    _localizationService.Translate("TheDutyHasBeenAddedToYourTimesheet"),
                    _localizationService.Translate("DutyAdded"), _selectedPostingWeek, _selectedPosting);
            }
            else
            {
                // When the result or its Errors is null, one translated generic message is shown
                // so the popup always has text.
                await Navigator.NavigateToErrorPopupPage(result?.Errors ?? new[]
                {
                    _localizationService.Translate("RestApiUnknownErrorMessage")
                }, _localizationService.Translate("Violation"), _selectedPostingWeek, _selectedPosting);
            }

            // Controls are re-enabled only after the result popup call returns.
            IsAddButtonEnabled = true;

            Presenter.SetDefaultState();
            IsBusy = false;
            CanNavigate = true;
        }

        private async Task Cancel()
        {
            // Navigation is blocked before going back and is not re-enabled here, which stops the
            // command or back action from firing twice.
            CanNavigate = false;
            await Navigator.GoBack();
        }
    }
}
