/*
 * Records a new call-out duty assignment from a form where the user picks a posting, a call-out
 * type, a day and a From/To time range. On a new navigation, incoming parameters fill the
 * properties, the duration is computed from From and To, call-out types are loaded for the
 * selected posting, and the save button is enabled. Later returns to the page, such as from the
 * posting and type popups, update the selection and owning unit and may reload the types. Saving
 * rejects a call-out that ends after now unless future assignments are allowed, then goes back
 * with a refresh flag on success or shows an error popup. The CanNavigate and IsBusy flags gate
 * every command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.CallOuts;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Dto.CallOuts;
using Loop.Core.Roster.Models.HealthRoster;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Core.Roster.Services;
using Loop.Core.Users;
using Loop.Presentation.Services;
using Xamarin.Forms;

namespace Loop.App.ViewModels.CallOuts
{
    public class AddNewCallOutViewModel : BaseViewModel
    {
        /// <summary>
        /// From and To are times of day, and setting either one recomputes Duration and
        /// DurationText through the date time service.
        /// </summary>
        TimeSpan _from;
        TimeSpan _to;
        List<PostingModel> _postings;
        List<CallOutType> _callOutTypes;
        /// <summary>
        /// Holds the current posting choice, which is replaced each time a SelectedPosting
        /// parameter arrives on a return navigation.
        /// </summary>
        PostingModel _selectedPosting;
        /// <summary>
        /// Set only on the first navigation and not changed afterward here, unlike
        /// _selectedPosting.
        /// </summary>
        PostingModel _posting;
        CallOutType _selectedCallOutType;
        DateTime _selectedDate;
        Customer _selectedCustomer;
        string _date;
        string _note;
        string _durationText;
        /// <summary>
        /// Added to the start time as minutes when saving, so the service result is treated as a
        /// minute count.
        /// </summary>
        int _duration;
        bool _isSaveButtonEnabled;
        int _owningUnitId;
        bool _isAssignmentInFutureEnabled;
        /// <summary>
        /// Maps a posting ID (Key) to an owning unit ID (Value) and is used to update OwningUnitID
        /// when a different posting is picked.
        /// </summary>
        List<KeyValuePair<int, int>> _postingsWithOwningUnitIds;

        IAsyncCommand _showPostingsCommand;
        IAsyncCommand _showCallOutTypesCommand;
        IAsyncCommand _cancelCommand;
        IAsyncCommand _saveCallOutCommand;
        Command _previousDayCommand;
        Command _nextDayCommand;

        readonly IPopupNavigationService _popupNavigationService;
        readonly IOnCallDutyService _onCallDutyService;
        readonly IDateTimeService _dateTimeService;
        readonly IUserContext _userContext;
        readonly IHealthRosterSettingsService _healthRosterSettingsService;
        readonly IToastService _toastService;

        public AddNewCallOutViewModel(INavigationService navigationService,
                                 ILocalizationService localizationService,
                                 IConnectivityService connectivityService,
                                 ICancellationTokenManager cancellationTokenManager,
                                 IPopupNavigationService popupNavigationService,
                                 IOnCallDutyService onCallDutyService,
                                 IDateTimeService dateTimeService,
                                 IUserContext userContext,
                                 IHealthRosterSettingsService healthRosterSettingsService,
                                 IToastService toastService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            // Registers tokens under these method names so the GetCancellationToken(nameof(...))
            // lookups in GetCallOutTypesAsync and SaveCallOutAsync find them, so the names must
            // stay in step.
            CancellationTokenManager.AddCancellationTokens(new[]
            {
                nameof(GetCallOutTypesAsync),
                nameof(SaveCallOutAsync),
            });

            _popupNavigationService = popupNavigationService;
            _onCallDutyService = onCallDutyService;
            _dateTimeService = dateTimeService;
            _userContext = userContext;
            _healthRosterSettingsService = healthRosterSettingsService;
            _toastService = toastService;
        }

        public TimeSpan From
        {
            get => _from;
            set
            {
                // CalculateDuration runs after SetProperty so it sees the new value, and it runs
                // even when the value did not change.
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

        public List<PostingModel> Postings
        {
            get => _postings;
            set => SetProperty(ref _postings, value);
        }

        public List<CallOutType> CallOutTypes
        {
            get => _callOutTypes;
            set => SetProperty(ref _callOutTypes, value);
        }

        public PostingModel Posting
        {
            get => _posting;
            set => SetProperty(ref _posting, value);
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

        public DateTime SelectedDate
        {
            get => _selectedDate;
            set => SetProperty(ref _selectedDate, value);
        }

        public Customer SelectedCustomer
        {
            get => _selectedCustomer;
            set => SetProperty(ref _selectedCustomer, value);
        }

        public string Date
        {
            get => _date;
            set => SetProperty(ref _date, value);
        }

        public string Note
        {
            get => _note;
            set => SetProperty(ref _note, value);
        }

        public string DurationText
        {
            get => _durationText;
            set => SetProperty(ref _durationText, value);
        }

        public int Duration
        {
            get => _duration;
            set => SetProperty(ref _duration, value);
        }

        public bool IsSaveButtonEnabled
        {
            get => _isSaveButtonEnabled;
            set => SetProperty(ref _isSaveButtonEnabled, value);
        }

        public int OwningUnitID
        {
            get => _owningUnitId;
            set => SetProperty(ref _owningUnitId, value);
        }

        public bool IsAssignmentInFutureEnabled
        {
            get => _isAssignmentInFutureEnabled;
            set => SetProperty(ref _isAssignmentInFutureEnabled, value);
        }

        public List<KeyValuePair<int, int>> PostingsWithOwningUnitIds
        {
            get => _postingsWithOwningUnitIds;
            set => SetProperty(ref _postingsWithOwningUnitIds, value);
        }

        public HealthRosterSettings HealthRosterSettings { get; set; }

        /// <summary>
        /// Each command is created once on first access and its can-execute check is re-evaluated
        /// whenever IsBusy or CanNavigate change.
        /// </summary>
        public IAsyncCommand ShowPostingsCommand => _showPostingsCommand ?? (_showPostingsCommand = new AsyncCommand(async () => await ShowPostingsAsync(),
                                                                               () => CanNavigate && !IsBusy)
                                                                               .ObservesProperty(() => IsBusy)
                                                                               .ObservesProperty(() => CanNavigate));

        public IAsyncCommand ShowCallOutTypesCommand => _showCallOutTypesCommand ?? (_showCallOutTypesCommand = new AsyncCommand(async () => await ShowCallOutTypesAsync(),
                                                                                      () => CanNavigate && !IsBusy)
                                                                                      .ObservesProperty(() => IsBusy)
                                                                                      .ObservesProperty(() => CanNavigate));

        public IAsyncCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new AsyncCommand(async () => await CancelAsync(),
                                                                                 () => CanNavigate && !IsBusy)
                                                                                 .ObservesProperty(() => IsBusy)
                                                                                 .ObservesProperty(() => CanNavigate));
        /// <summary>
        /// The posting and call-out type checks are evaluated together with the observed IsBusy and
        /// CanNavigate changes, since only those two properties are observed.
        /// </summary>
        public IAsyncCommand SaveCallOutCommand => _saveCallOutCommand ?? (_saveCallOutCommand = new AsyncCommand(async () => await SaveCallOutAsync(),
                                                                () => CanNavigate && !IsBusy && SelectedPosting != null && SelectedCallOutType != null)
                                                                .ObservesProperty(() => IsBusy)
                                                                .ObservesProperty(() => CanNavigate));

        /// <summary>
        /// ChangeDay(true) moves the date back one day and NextDayCommand passes false to move
        /// forward.
        /// </summary>
        public ICommand PreviousDayCommand => _previousDayCommand ?? (_previousDayCommand = new Command(() => ChangeDay(true), () => CanNavigate && !IsBusy));

        public ICommand NextDayCommand => _nextDayCommand ?? (_nextDayCommand = new Command(() => ChangeDay(false), () => CanNavigate && !IsBusy));

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // A new navigation is the first arrival on the page, and each parameter is optional,
            // so a missing key leaves that property at its default.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                if (parameters.TryGetValue(NavigationParameterKeys.Postings, out List<PostingModel> postings))
                {
                    Postings = postings;
                }

                if (parameters.TryGetValue(NavigationParameterKeys.SelectedPosting, out PostingModel selectedPosting))
                {
                    Posting = selectedPosting;
                    SelectedPosting = selectedPosting;
                }

                if (parameters.TryGetValue(NavigationParameterKeys.SelectedDate, out DateTime selectedDate))
                {
                    SelectedDate = selectedDate;
                    // Date mirrors SelectedDate as text in the default DateTime format of the
                    // current culture.
                    Date = selectedDate.ToString();
                }

                if (parameters.TryGetValue<bool>(NavigationParameterKeys.IsAssignmentInFutureEnabled, out var isAssignmentInFutureEnabled))
                {
                    IsAssignmentInFutureEnabled = isAssignmentInFutureEnabled;
                }

                if (parameters.TryGetValue<int>(NavigationParameterKeys.OwningUnit, out var owningUnitId))
                {
                    OwningUnitID = owningUnitId;
                }

                if (parameters.TryGetValue(NavigationParameterKeys.SelectedCustomer, out Customer selectedCustomer))
                {
                    SelectedCustomer = selectedCustomer;
                }

                if (parameters.TryGetValue(NavigationParameterKeys.PostingsWithOwningUnitIDs, out List<KeyValuePair<int, int>> postingsWithOwningUnitIds))
                {
                    PostingsWithOwningUnitIds = postingsWithOwningUnitIds;
                }

                // Duration is computed before RefreshAsync because GetCallOutTypesAsync sends it
                // to the service, and EnableSaveButton runs last so it sees the call-out type that
                // the refresh may have defaulted.
                CalculateDuration();
                await RefreshAsync();
                EnableSaveButton();
            }
            else
            {
                // Any other navigation mode is a return to this page, for example after a popup
                // sends back its choice.
                if (parameters.TryGetValue(NavigationParameterKeys.SelectedPosting, out PostingModel selectedPosting))
                {
                    SelectedPosting = selectedPosting;
                    if (PostingsWithOwningUnitIds != null)
                    {
                        // FirstOrDefault on KeyValuePair values yields (0, 0) when nothing
                        // matches, so a Key of 0 means "not found": for posting 12 with no entry,
                        // OwningUnitID keeps its old value. A real posting ID of 0 would also be
                        // treated as missing.
                        var owningUnitId = PostingsWithOwningUnitIds.FirstOrDefault(p => p.Key == SelectedPosting.PostingID);

                        if (owningUnitId.Key != 0)
                        {
                            OwningUnitID = owningUnitId.Value;
                        }
                    }
                }

                if (parameters.TryGetValue(NavigationParameterKeys.SelectedCallOutType, out CallOutType selectedCallOutType))
                {
                    SelectedCallOutType = selectedCallOutType;
                }

                // Types are reloaded only when ShouldNavigateBack is present and false, and an
                // absent or true flag skips the reload.
                if (parameters.TryGetValue(NavigationParameterKeys.ShouldNavigateBack, out bool shouldNavigateBack) && !shouldNavigateBack)
                {
                    await RefreshAsync();
                }
            }
        }

        /// <summary>
        /// Raising IsBusy for the duration of the load disables every command until the types
        /// arrive.
        /// </summary>
        protected override async Task RefreshAsync()
        {
            IsRefreshing = true;
            IsBusy = true;
            await GetCallOutTypesAsync();
            IsBusy = false;
            IsRefreshing = false;
        }

        void CalculateDuration()
        {
            // Item1 is the numeric duration used for the service query and for saving, and Item2
            // is its display text.
            var durationCalculation = _dateTimeService.CalculateCallOutDuration(From, To);
            Duration = durationCalculation.Item1;
            DurationText = durationCalculation.Item2;
        }

        void ChangeDay(bool previousDay)
        {
            // Only the date changes here, and call-out types are not reloaded for the new day.
            SelectedDate = previousDay ? SelectedDate.AddDays(-1) : SelectedDate.AddDays(1);
            Date = SelectedDate.ToString();
        }

        public async Task GetCallOutTypesAsync()
        {
            // SelectedPosting is set on first navigation and on each popup choice, so it must be
            // non-null before this runs. Types are queried with the current SelectedDate and Duration.
            var callOutTypes = await _onCallDutyService.GetCallOutTypesAsync(SelectedPosting.PostingID, SelectedDate, Duration, GetCancellationToken(nameof(GetCallOutTypesAsync)));
            // A null result leaves any previously loaded list in place.
            if (callOutTypes != null)
            {
                CallOutTypes = callOutTypes.ToList();
            }

            // An existing choice survives reloads, and otherwise the first type is picked, or null
            // when the list is empty or was never loaded.
            if (SelectedCallOutType == null)
            {
                SelectedCallOutType = CallOutTypes?.FirstOrDefault();
            }
        }

        /// <summary>
        /// The flag is only ever set to true here, so once enabled it stays enabled for this view
        /// model.
        /// </summary>
        void EnableSaveButton()
        {
            if (SelectedPosting != null && SelectedCallOutType != null)
            {
                IsSaveButtonEnabled = true;
            }
        }

        /// <summary>
        /// Marks the current posting as selected before opening the popup so the popup shows it,
        /// and the return branch of OnNavigatedTo then reads a SelectedPosting parameter.
        /// </summary>
        public async Task ShowPostingsAsync()
        {
            // CanNavigate is false while the popup is open so no other command runs, and it is
            // restored once the popup navigation task completes.
            CanNavigate = false;

            foreach (var postingModel in Postings)
            {
                postingModel.IsSelected = false;
            }

            // Postings must contain a posting with SelectedPosting's ID, because the result of
            // FirstOrDefault is used directly.
            Postings.FirstOrDefault(p => p.PostingID == SelectedPosting.PostingID).IsSelected = true;
            var parameters = new NavigationParameters
            {
                { NavigationParameterKeys.Postings, Postings }
            };

            await _popupNavigationService.NavigateAsync("SelectPostingPopup", parameters);
            CanNavigate = true;
        }

        public async Task ShowCallOutTypesAsync()
        {
            CanNavigate = false;
            // Passes the loaded types and the current choice so the popup can show which type is
            // selected.
            var parameters = new NavigationParameters
            {
                { NavigationParameterKeys.CallOutTypes, CallOutTypes },
                { NavigationParameterKeys.SelectedCallOutType, SelectedCallOutType }
            };

            await _popupNavigationService.NavigateAsync(NavigationRoutes.CallOutTypesPopup, parameters);
            CanNavigate = true;
        }

        /// <summary>
        /// The optional parameters are forwarded to GoBackAsync, and CancelCommand calls this with
        /// none.
        /// </summary>
        protected virtual async Task CancelAsync(INavigationParameters parameters = default)
        {
            CanNavigate = false;
            await NavigationService.GoBackAsync(parameters);
            CanNavigate = true;
        }

        public async Task SaveCallOutAsync()
        {
            CanNavigate = false;
            IsBusy = true;
            // Start is SelectedDate plus From, and the end adds Duration: SelectedDate at
            // midnight, From 22:30 (1350 minutes) and Duration 120 give a start of 22:30 and an
            // end of 00:30 the next day. A time part in SelectedDate would shift both values.
            var durationDate = SelectedDate.AddMinutes(From.TotalMinutes);
            var date = durationDate.AddMinutes(Duration);
            // The person ID from the user context is converted to an int for the DTO.
            var id = Convert.ToInt32(_userContext.HealthRosterPersonId);
            // The end time, not the start, is compared with local DateTime.Now, so a call-out that
            // started in the past but ends later is rejected as well when future assignments are
            // off.
            if (!IsAssignmentInFutureEnabled && date > DateTime.Now)
            {
                // IsBusy is cleared before the error popup so commands are not blocked by it,
                // while CanNavigate stays false until the end of the method.
                IsBusy = false;
                await _popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
                {
                    {NavigationParameterKeys.Message, LocalizationService.Translate("CallOutCanNotBeCreatedInTheFuture")}
                });
            }
            else
            {
                // Missing call-out type or posting selections are sent as ID 0.
                var callOutDto = new CallOutDto
                {
                    PersonID = id,
                    Start = durationDate,
                    Duration = Duration,
                    Comments = Note,
                    CallOutTypeID = SelectedCallOutType?.Id ?? 0,
                    PostingID = SelectedPosting?.PostingID ?? 0,
                    OrgUnitID = OwningUnitID,
                    LockVersion = 0
                };

                var addCallOutResult = await _onCallDutyService.AddCallOutDutyAssignment(callOutDto, GetCancellationToken(nameof(SaveCallOutAsync)));
                IsBusy = false;
                // A null result counts as a failure and falls through to the error popup.
                if (addCallOutResult?.IsSuccess == true)
                {
                    // NeedsRefresh is sent with the back navigation so the previous page receives
                    // it.
                    var goBackParameters = new NavigationParameters
                    {
                        { NavigationParameterKeys.NeedsRefresh, true }
                    };

                    await NavigationService.GoBackAsync(goBackParameters);
                    // The toast opens only after the back navigation has completed.
                    _toastService.OpenToast(LocalizationService.Translate("CallOutAddedSuccessfully"));
                }
                else
                {
                    // Passes the result's Errors, which is null when the service returned no
                    // result.
                    await _popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
                    {
                        {NavigationParameterKeys.Messages, addCallOutResult?.Errors}
                    });
                }
            }

            // CanNavigate is restored on every path that finishes without an exception, whether
            // saving succeeded, failed or was rejected for a future date.
            CanNavigate = true;
        }
    }
}
