/*
 * Fills its fields from the navigation parameters on the first visit, then loads the call out
 * types for the posting, date and duration. From and To are times of day, and every change
 * recomputes the duration in whole minutes, wrapping past midnight. Saving rebuilds the end from
 * the date, the start and that duration. The posting picker, the type picker and the confirm popup
 * answer through navigation parameters on return, and a Confirmed flag starts SaveAsync. A failed
 * save stays on the page and shows the error popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Models.CallOuts;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.CallOuts
{
    /// <summary>
    /// Editing a call out: its times, type and notes. Saving asks to confirm, then sends the edit
    /// and goes back to the call outs, which reload.
    /// </summary>
    public class EditCallOutViewModel : BaseViewModel
    {
        private readonly IPopupNavigationService _popupNavigationService;
        private readonly IOnCallDutyService _onCallDutyService;
        /// <summary>
        /// Id sent back with the edit; it comes in as a parameter and is never changed here.
        /// </summary>
        private int _callOutDutyAssignmentId;
        private DateTime _date;
        private TimeSpan _from;
        private TimeSpan _to;
        private string _durationText;
        private string _notes;
        private bool _isPostingsDropdownEnabled;
        private PostingModel _selectedPosting;
        private CallOutType _selectedCallOutType;
        private List<PostingModel> _postings = new List<PostingModel>();
        private List<CallOutType> _callOutTypes = new List<CallOutType>();
        private IAsyncCommand _showPostingsCommand;
        private IAsyncCommand _showCallOutTypesCommand;
        private IAsyncCommand _cancelCommand;
        private IAsyncCommand _saveCallOutCommand;

        public EditCallOutViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPopupNavigationService popupNavigationService,
            IOnCallDutyService onCallDutyService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _popupNavigationService = popupNavigationService;
            _onCallDutyService = onCallDutyService;
        }

        public DateTime Date
        {
            get => _date;
            set => SetProperty(ref _date, value);
        }

        public TimeSpan From
        {
            get => _from;
            set
            {
                SetProperty(ref _from, value);
                CalculateDuration();
            }
        }

        public TimeSpan To
        {
            get => _to;
            set
            {
                SetProperty(ref _to, value);
                CalculateDuration();
            }
        }

        /// <summary>
        /// Whole minutes from From to To, set only by CalculateDuration; it feeds the call out
        /// types query and the saved end time.
        /// </summary>
        public int Duration { get; private set; }

        public string DurationText
        {
            get => _durationText;
            set => SetProperty(ref _durationText, value);
        }

        public string Notes
        {
            get => _notes;
            set => SetProperty(ref _notes, value);
        }

        public bool IsPostingsDropdownEnabled
        {
            get => _isPostingsDropdownEnabled;
            set => SetProperty(ref _isPostingsDropdownEnabled, value);
        }

        public PostingModel SelectedPosting
        {
            get => _selectedPosting;
            set => SetProperty(ref _selectedPosting, value);
        }

        public CallOutType SelectedCallOutType
        {
            get => _selectedCallOutType;
            set => SetProperty(ref _selectedCallOutType, value);
        }

        public IAsyncCommand ShowPostingsCommand => _showPostingsCommand ??= new AsyncCommand(
            () => _popupNavigationService.NavigateAsync("SelectPostingPopup", new NavigationParameters { { NavigationParameterKeys.Postings, _postings } }));

        public IAsyncCommand ShowCallOutTypesCommand => _showCallOutTypesCommand ??= new AsyncCommand(
            () => _popupNavigationService.NavigateAsync(NavigationRoutes.CallOutTypesPopup, new NavigationParameters
            {
                { NavigationParameterKeys.CallOutTypes, _callOutTypes },
                { NavigationParameterKeys.SelectedCallOutType, SelectedCallOutType }
            }));

        public IAsyncCommand CancelCommand => _cancelCommand ??= new AsyncCommand(() => NavigateBackAsync(), () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Saving only opens the confirm popup, and the edit is sent when the return carries
        /// Confirmed. The command is disabled while busy, so the popup can't be opened again during
        /// a save.
        /// </summary>
        public IAsyncCommand SaveCallOutCommand => _saveCallOutCommand ??= new AsyncCommand(
            () => _popupNavigationService.NavigateAsync(NavigationRoutes.EditCallOutConfirmationPopup, new NavigationParameters
            {
                { NavigationParameterKeys.Title, LocalizationService.Translate("EditCallOut") },
                { NavigationParameterKeys.Message, LocalizationService.Translate("SaveChangesToThisCallOut") }
            }), () => CanNavigate && !IsBusy).ObservesProperty(() => CanNavigate).ObservesProperty(() => IsBusy);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Date, times and posting are set before RefreshAsync because the types query reads
            // the posting, Date and Duration. While From is being set, To is still zero, so the
            // duration is briefly off until To is set.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                _callOutDutyAssignmentId = parameters.GetValue<int>(NavigationParameterKeys.CallOutDutyAssignmentID);
                var start = parameters.GetValue<DateTime>(NavigationParameterKeys.StartDate);
                var end = parameters.GetValue<DateTime>(NavigationParameterKeys.EndDate);
                Date = start.Date;
                From = start.TimeOfDay;
                To = end.TimeOfDay;
                // Notes are read from the Message key and stay null when it is absent.
                Notes = parameters.GetValue<string>(NavigationParameterKeys.Message);
                _postings = parameters.GetValue<List<PostingModel>>(NavigationParameterKeys.Postings) ?? new List<PostingModel>();
                SelectedPosting = parameters.GetValue<PostingModel>(NavigationParameterKeys.SelectedPosting);
                IsPostingsDropdownEnabled = parameters.GetValue<bool>(NavigationParameterKeys.IsPostingsDropdownVisible);
                // The type is rebuilt from its id and name only, which is enough for display and
                // for the id sent on save.
                SelectedCallOutType = new CallOutType
                {
                    Id = parameters.GetValue<int>(NavigationParameterKeys.SelectedCallOutTypeID),
                    Name = parameters.GetValue<string>(NavigationParameterKeys.SelectedCallOutTypeName)
                };
                await RefreshAsync();
                return;
            }

            if (parameters.TryGetValue(NavigationParameterKeys.SelectedPosting, out PostingModel posting))
            {
                SelectedPosting = posting;
            }

            if (parameters.TryGetValue(NavigationParameterKeys.SelectedCallOutType, out CallOutType type))
            {
                SelectedCallOutType = type;
            }

            // The confirm popup sets this on return; any other return only updates the selections.
            if (parameters.GetValue<bool>(NavigationParameterKeys.Confirmed))
            {
                await SaveAsync();
            }
        }

        protected override async Task RefreshAsync()
        {
            // Uses IsRefreshing rather than IsBusy, so the save command stays enabled while types
            // load. Without a posting, the last loaded list, or the empty starting list, is kept.
            IsRefreshing = true;
            if (SelectedPosting != null)
            {
                _callOutTypes = (await _onCallDutyService.GetCallOutTypesAsync(SelectedPosting.PostingID, Date, Duration, GetCancellationToken(nameof(RefreshAsync))))?.ToList()
                    ?? new List<CallOutType>();
            }

            IsRefreshing = false;
        }

        private void CalculateDuration()
        {
            // A negative span means the end is past midnight, so a day is added. From 22:00 and To
            // 02:00 give -20 hours, then 4 hours, so Duration is 240 and the text is 04:00. Equal
            // times give zero.
            var duration = To - From;
            if (duration < TimeSpan.Zero)
            {
                duration = duration.Add(TimeSpan.FromDays(1));
            }

            Duration = (int)duration.TotalMinutes;
            // The hh format shows only the hours part, which is enough because the span stays
            // under a day.
            DurationText = duration.ToString("hh\\:mm");
        }

        public async Task SaveAsync()
        {
            IsBusy = true;
            // The end is the start plus the duration, so an overnight call out ends on the next
            // calendar day: From 22:00 with 240 minutes ends at 02:00 the day after Date.
            var start = Date + From;
            var result = await _onCallDutyService.EditCallOutAsync(new EditCallOutDto
            {
                CallOutDutyAssignmentID = _callOutDutyAssignmentId,
                StartTime = start,
                EndTime = start.AddMinutes(Duration),
                PlanChangeNotes = Notes,
                CallOutTypeID = SelectedCallOutType?.Id ?? 0
            });
            IsBusy = false;

            if (result?.IsSuccess == true)
            {
                // A null result counts as a failure; on success the previous page receives
                // NeedsRefresh.
                await NavigateBackAsync(new NavigationParameters { { NavigationParameterKeys.NeedsRefresh, true } });
            }
            else
            {
                // Without an error list, a single translated unknown-error message is shown.
                await _popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
                {
                    { NavigationParameterKeys.Messages, result?.Errors ?? new List<string> { LocalizationService.Translate("RestApiUnknownErrorMessage") } }
                });
            }
        }
    }
}
