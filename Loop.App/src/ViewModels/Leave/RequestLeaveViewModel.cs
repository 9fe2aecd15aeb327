/*
 * A new navigation brings the LeaveType, the landing section and any entitlements, and LoadAsync
 * then fetches the customer and, if needed, the entitlements. A back navigation instead goes to
 * OnBackAsync, which applies what a popup returned. SelectEntitlementAsync is the shared step for
 * the first load and for the entitlement and posting popups. It rebuilds a RequestLeaveInfo
 * through the request leave service, copies its dates and times into the form and reloads the
 * reasons. SubmitAsync writes the form back into that same RequestLeaveInfo, checks it, sends it
 * and shows the outcome in a popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.App.ViewModels.Leave.Abstractions;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Leave;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Leave
{
    /// <summary>
    /// Requesting leave of a kind (LeaveType) against one of its entitlements (LeaveEntitlements,
    /// loaded for this year when none are given): the days, or the hours of a part day, the
    /// reason and a note. Dates that do not fit (the end before the start, or outside what the
    /// entitlement allows) are answered by the wrong time popup; a reason must be picked when the
    /// entitlement has reasons. Leaving with something entered asks first.
    /// </summary>
    public class RequestLeaveViewModel : BaseViewModel, IBackButtonAware
    {
        private readonly ICustomerService _customerService;
        private readonly ILeaveService _leaveService;
        private readonly IRequestLeaveService _requestLeaveService;
        private readonly IHealthRosterSettingsService _healthRosterSettingsService;
        private readonly IPopupNavigationService _popupNavigationService;
        /// <summary>
        /// Set only in LoadAsync and used by SelectEntitlementAsync and SubmitAsync, so both rely
        /// on LoadAsync having run first.
        /// </summary>
        private Customer _customer;
        private LeaveType _leaveType;
        /// <summary>
        /// May be null; leaving after ShouldNavigateBack then skips the refresh of the landing
        /// section's entitlements.
        /// </summary>
        private ILeaveLandingSectionViewModel _landing;
        private List<LeaveEntitlementModel> _entitlements = new List<LeaveEntitlementModel>();
        private List<LeaveReasonModel> _reasons = new List<LeaveReasonModel>();
        private LeaveEntitlementModel _entitlement;
        private LeaveReasonModel _reason;
        /// <summary>
        /// Null until SelectEntitlementAsync has run, and SubmitAsync does nothing while it is.
        /// </summary>
        private RequestLeaveInfo _requestLeaveInfo;
        /// <summary>
        /// The full-day flag starts true and is never reset by an entitlement, while the dates
        /// start at today until SelectEntitlementAsync replaces them.
        /// </summary>
        private bool _isFullDay = true;
        private DateTime _startDate = DateTime.Today;
        private DateTime _endDate = DateTime.Today;
        private TimeSpan _startTime;
        private TimeSpan _endTime;
        private string _note;

        public RequestLeaveViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ICustomerService customerService,
            ILeaveService leaveService,
            IRequestLeaveService requestLeaveService,
            IHealthRosterSettingsService healthRosterSettingsService,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _customerService = customerService;
            _leaveService = leaveService;
            _requestLeaveService = requestLeaveService;
            _healthRosterSettingsService = healthRosterSettingsService;
            _popupNavigationService = popupNavigationService;
            // One token each for LoadAsync and SubmitAsync, fetched by name when their service
            // calls run.
            CancellationTokenManager.AddCancellationTokens(nameof(LoadAsync), nameof(SubmitAsync));

            // The popup gets the whole list; the choice comes back under LeaveEntitlement and is
            // handled in OnBackAsync.
            SelectEntitlementCommand = new AsyncCommand(() => _popupNavigationService.NavigateAsync(NavigationRoutes.SelectEntitlementPopup,
                new NavigationParameters { { NavigationParameterKeys.LeaveEntitlements, _entitlements } }));
            // The popup gets the list and the current reason. The command is enabled only while
            // the entitlement has reasons, and ObservesProperty re-evaluates that when HasReasons
            // is raised.
            SelectReasonCommand = new AsyncCommand(() => _popupNavigationService.NavigateAsync(NavigationRoutes.LeaveReasonsPopup,
                new NavigationParameters { { NavigationParameterKeys.LeaveReasons, _reasons }, { NavigationParameterKeys.LeaveReason, Reason } }),
                () => HasReasons).ObservesProperty(() => HasReasons);
            // One entitlement per posting: GroupBy keeps the first of each PostingId, so
            // entitlements A and B on posting 1 and C on posting 2 send A and C. The choice comes
            // back under LeavePosting.
            SelectPostingCommand = new AsyncCommand(() => _popupNavigationService.NavigateAsync(NavigationRoutes.LeavePostingsPopup, new NavigationParameters
            {
                { NavigationParameterKeys.LeavePostings, _entitlements.GroupBy(x => x.PostingId).Select(x => x.First()).ToList() }
            }));
            // Affected duties are asked for the dates shown on screen now, not those held in the
            // request info.
            AffectedDutiesCommand = new AsyncCommand(() => NavigateAsync(NavigationRoutes.AffectedDuties, new NavigationParameters
            {
                { NavigationParameterKeys.StartDate, StartDate },
                { NavigationParameterKeys.EndDate, EndDate }
            }));
            // Submitting is disabled while IsBusy, so a second tap during a load or a send does
            // nothing.
            SubmitCommand = new AsyncCommand(SubmitAsync, () => !IsBusy).ObservesProperty(() => IsBusy);
        }

        public IAsyncCommand SelectEntitlementCommand { get; }

        public IAsyncCommand SelectReasonCommand { get; }

        public IAsyncCommand SelectPostingCommand { get; }

        public IAsyncCommand AffectedDutiesCommand { get; }

        /// <summary>
        /// The person works on more than one posting, and picks the one the leave is for.
        /// </summary>
        public bool HasManyPostings => _entitlements.Select(x => x.PostingId).Distinct().Count() > 1;

        public IAsyncCommand SubmitCommand { get; }

        /// <summary>
        /// The key is the enum name followed by "Leave", so Annual gives "AnnualLeave"; it is
        /// raised by hand once _leaveType is known.
        /// </summary>
        public string LeaveTitle => LocalizationService.Translate($"{_leaveType}Leave");

        public LeaveEntitlementModel Entitlement
        {
            get => _entitlement;
            set => SetProperty(ref _entitlement, value);
        }

        public LeaveReasonModel Reason
        {
            get => _reason;
            set => SetProperty(ref _reason, value);
        }

        /// <summary>
        /// Computed from _reasons, so SelectEntitlementAsync raises it after replacing the list.
        /// </summary>
        public bool HasReasons => _reasons.Any();

        /// <summary>
        /// When false, SubmitAsync ends the leave on the start date and checks the times instead of
        /// the end date.
        /// </summary>
        public bool IsFullDay
        {
            get => _isFullDay;
            set => SetProperty(ref _isFullDay, value);
        }

        public DateTime StartDate
        {
            get => _startDate;
            set => SetProperty(ref _startDate, value);
        }

        public DateTime EndDate
        {
            get => _endDate;
            set => SetProperty(ref _endDate, value);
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

        public string Note
        {
            get => _note;
            set => SetProperty(ref _note, value);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // On a back navigation the fields still hold the form, so only the popup's answer is
            // applied and nothing reloads.
            if (parameters.GetNavigationMode() == NavigationMode.Back)
            {
                await OnBackAsync(parameters);
                return;
            }

            _leaveType = parameters.GetValue<LeaveType>(NavigationParameterKeys.LeaveType);
            _landing = parameters.GetValue<ILeaveLandingSectionViewModel>(NavigationParameterKeys.LeaveLandingSectionViewModel);
            // Null entries are dropped, and a missing list becomes empty so that LoadAsync fetches
            // one.
            _entitlements = parameters.GetValue<IEnumerable<LeaveEntitlementModel>>(NavigationParameterKeys.LeaveEntitlements)?.Where(x => x != null).ToList()
                            ?? new List<LeaveEntitlementModel>();
            RaisePropertyChanged(nameof(LeaveTitle));
            await LoadAsync();
        }

        public bool NeedsUserConfirmationToNavigateBack { get; set; } = true;

        public async Task<bool> OnBackButtonPress()
        {
            // Only a note or a reason counts as entered; changed dates or times alone leave
            // without asking.
            if (string.IsNullOrWhiteSpace(Note) && Reason == null)
            {
                await NavigateBackAsync();
                return true;
            }

            // Returns false so the back press is held while the confirm popup is open; its answer
            // arrives in OnBackAsync under ConfirmExitRequestLeave.
            await _popupNavigationService.NavigateAsync(NavigationRoutes.ConfirmExitRequestLeavePopup);
            return false;
        }

        private async Task OnBackAsync(INavigationParameters parameters)
        {
            // The entitlement popup and the postings popup both return an entitlement, under
            // different keys, and take the same path. The branches are tried in order, so only the
            // first key that matches is applied.
            if ((parameters.TryGetValue(NavigationParameterKeys.LeaveEntitlement, out LeaveEntitlementModel entitlement) && entitlement != null)
                || (parameters.TryGetValue(NavigationParameterKeys.LeavePosting, out entitlement) && entitlement != null))
            {
                await SelectEntitlementAsync(entitlement);
            }
            else if (parameters.TryGetValue(NavigationParameterKeys.LeaveReason, out LeaveReasonModel reason) && reason != null)
            {
                Reason = reason;
            }
            else if (parameters.TryGetValue(NavigationParameterKeys.ConfirmExitRequestLeave, out bool exit) && exit)
            {
                await NavigateBackAsync();
            }
            else if (parameters.TryGetValue(NavigationParameterKeys.ShouldNavigateBack, out bool requested) && requested)
            {
                // When a popup asks to leave through ShouldNavigateBack, the landing section
                // reloads its entitlements for this leave type first. The previous screen is then
                // told NeedsRefresh.
                if (_landing != null)
                {
                    await _landing.RefreshAndGetEntitlementsAsync(_leaveType);
                }

                await NavigateBackAsync(new NavigationParameters { { NavigationParameterKeys.NeedsRefresh, true } });
            }
        }

        private async Task LoadAsync()
        {
            IsBusy = true;
            try
            {
                _customer = await _customerService.GetSelectedCustomerAsync();
                // Entitlement periods are fetched only when none were passed in, for today and the
                // reason group of the leave type; any type other than the four named falls under
                // OtherLeave.
                if (!_entitlements.Any())
                {
                    var group = _leaveType switch
                    {
                        LeaveType.Annual => NonEffectiveReasonGroup.AnnualLeave,
                        LeaveType.Study => NonEffectiveReasonGroup.StudyLeave,
                        LeaveType.Sickness => NonEffectiveReasonGroup.Sickness,
                        LeaveType.Parenting => NonEffectiveReasonGroup.Parenting,
                        _ => NonEffectiveReasonGroup.OtherLeave
                    };
                    var result = await _leaveService.GetEntitlementPeriodsForReasonGroupAsync(_customer, DateTime.Today, group, null, null, GetCancellationToken(nameof(LoadAsync)));
                    _entitlements = result.Data?.ToList() ?? new List<LeaveEntitlementModel>();
                }
            }
            finally
            {
                IsBusy = false;
            }

            // Raised once the list is final, because HasManyPostings counts the distinct PostingId
            // values in it.
            RaisePropertyChanged(nameof(HasManyPostings));
            // The first active entitlement is preferred, otherwise the first one; with an empty
            // list null is passed. This runs after IsBusy is already cleared.
            await SelectEntitlementAsync(_entitlements.FirstOrDefault(x => x.IsActive) ?? _entitlements.FirstOrDefault());
        }

        /// <summary>
        /// The request starts from what the entitlement allows, and its reasons are loaded.
        /// </summary>
        private async Task SelectEntitlementAsync(LeaveEntitlementModel entitlement)
        {
            Entitlement = entitlement;
            // Settings are read for the customer set by LoadAsync, and a missing result passes
            // null data to the service.
            var settings = await _healthRosterSettingsService.GetHealthRosterSettingsAsync(_customer);
            _requestLeaveInfo = _requestLeaveService.GetRequestLeaveInfo(entitlement, settings?.Data);
            // The form is reset to this entitlement's defaults, overwriting any dates or times the
            // user had entered.
            StartDate = _requestLeaveInfo.StartDate;
            EndDate = _requestLeaveInfo.EndDate;
            StartTime = _requestLeaveInfo.StartTime;
            EndTime = _requestLeaveInfo.EndTime;
            var reasons = await _requestLeaveService.GetLeaveReasonsAsync(_customer, entitlement);
            _reasons = reasons.Data?.ToList() ?? new List<LeaveReasonModel>();
            // A single reason is picked for the user; with none or several the reason is cleared
            // and, if any exist, must be picked again before submitting.
            Reason = _reasons.Count == 1 ? _reasons[0] : null;
            RaisePropertyChanged(nameof(HasReasons));
        }

        private async Task SubmitAsync()
        {
            if (_requestLeaveInfo == null)
            {
                return;
            }

            // The form is copied into the info kept from SelectEntitlementAsync, so its
            // MinimumStartDate and MaximumEndDate stay as the service set them.
            _requestLeaveInfo.IsFullDay = IsFullDay;
            _requestLeaveInfo.StartDate = StartDate.Date;
            // A part day covers only the start date, whatever EndDate holds.
            _requestLeaveInfo.EndDate = IsFullDay ? EndDate.Date : StartDate.Date;
            _requestLeaveInfo.StartTime = StartTime;
            _requestLeaveInfo.EndTime = EndTime;
            // Days are counted inclusively: the 3rd to the 5th gives 2 + 1 = 3, and a part day
            // gives 1.
            _requestLeaveInfo.FullDayDuration = (_requestLeaveInfo.EndDate - _requestLeaveInfo.StartDate).Days + 1;
            // Minutes between the times, so 09:00 to 13:30 gives 270; it is set for full days too.
            _requestLeaveInfo.PartialDayDuration = (int)(EndTime - StartTime).TotalMinutes;
            _requestLeaveInfo.NonEffectiveReasonId = Reason?.Id;
            _requestLeaveInfo.NonEffectiveReason = Reason?.Name;
            _requestLeaveInfo.Note = Note;

            // Any of these sends the info to the wrong time popup before anything is sent: an end
            // before the start, a start before MinimumStartDate, an end after MaximumEndDate, or a
            // part day whose end time is not after its start (10:00 to 10:00 fails).
            var wrongTime = _requestLeaveInfo.EndDate < _requestLeaveInfo.StartDate
                            || _requestLeaveInfo.StartDate < _requestLeaveInfo.MinimumStartDate
                            || _requestLeaveInfo.EndDate > _requestLeaveInfo.MaximumEndDate
                            || (!IsFullDay && EndTime <= StartTime);
            if (wrongTime)
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.RequestLeaveWrongTimePopup,
                    new NavigationParameters { { NavigationParameterKeys.RequestLeaveInfo, _requestLeaveInfo } });
                return;
            }

            // Checked after the dates, so a request with both problems shows only the wrong time
            // popup.
            if (HasReasons && Reason == null)
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.ValidationErrorPopup,
                    new NavigationParameters { { NavigationParameterKeys.Message, LocalizationService.Translate("SelectLeaveReason") } });
                return;
            }

            IsBusy = true;
            try
            {
                var result = await _requestLeaveService.SubmitLeaveRequestAsync(_customer, _requestLeaveInfo, _leaveType, GetCancellationToken(nameof(SubmitAsync)));
                if (result.IsSuccess)
                {
                    await _popupNavigationService.NavigateAsync(NavigationRoutes.RequestLeaveSuccessPopup,
                        new NavigationParameters { { NavigationParameterKeys.RequestLeaveInfo, _requestLeaveInfo } });
                }
                else
                {
                    // The first error from the service is shown, or a general message when there
                    // is none.
                    await _popupNavigationService.NavigateAsync(NavigationRoutes.RequestLeaveFailedPopup,
                        new NavigationParameters { { NavigationParameterKeys.Message, result.Errors?.FirstOrDefault() ?? LocalizationService.Translate("SomethingWentWrong") } });
                }
            }
            finally
            {
                // Cleared in finally, which re-enables SubmitCommand even when the send throws.
                IsBusy = false;
            }
        }
    }
}
