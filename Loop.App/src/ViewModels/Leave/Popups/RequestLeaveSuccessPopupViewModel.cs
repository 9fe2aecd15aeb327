/*
 * Shows the outcome of a submitted leave request: the leave title, its date or time span, its
 * duration text and an approval status. On first navigation OnNavigatedTo reads a
 * RequestLeaveInfo, and Initialize turns it into the bound properties. An optional episode model
 * decides whether the status mentions warnings. That warning flag is kept in a field so that
 * OnNavigatedFrom can open the warnings popup with the same episode when this popup is left. Every
 * arrival also publishes a RosterSyncedEvent.
 */
using System;
using System.Linq;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Events;
using Loop.Core.Roster.Models.Leave;
using Loop.Framework.Core.Events;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Leave.Popups
{
    public class RequestLeaveSuccessPopupViewModel : BasePopupViewModel
    {
        #region Fields

        private RequestLeaveInfo _requestLeaveInfo;
        
        private LeaveEntitlementEpisodeModel _leaveEntitlementEpisodeModel;
        
        private string _leaveTitle;
        
        private string _leaveTime;
        
        private DateTime _leaveStartDate;
        
        private DateTime _leaveEndDate;

        private string _leaveStartTime;
        
        private string _leaveEndTime;
        
        private string _requestStatus;

        private bool _hasWarnings;
        
        private bool _isFullDay;
        
        private bool _isMultipleDays;

        private bool _isPartialDay;

        /// <summary>
        /// Used only to publish RosterSyncedEvent when the popup is navigated to.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;

        #endregion

        #region Constructors

        public RequestLeaveSuccessPopupViewModel(
            IPopupNavigationService popupNavigationService,
            ILocalizationService localizationService,
            IEventAggregator eventAggregator) : base(popupNavigationService, localizationService)
        {
            _eventAggregator = eventAggregator;
        }

        #endregion

        #region Properties

        public string LeaveTitle
        {
            get => _leaveTitle;
            set => SetProperty(ref _leaveTitle, value);
        }

        public string LeaveTime
        {
            get => _leaveTime;
            set => SetProperty(ref _leaveTime, value);
        }

        public DateTime LeaveStartDate
        {
            get => _leaveStartDate;
            set => SetProperty(ref _leaveStartDate, value);
        }

        public DateTime LeaveEndtDate
        {
            get => _leaveEndDate;
            set => SetProperty(ref _leaveEndDate, value); 
        }

        public string LeaveStartTime
        {
            get => _leaveStartTime;
            set => SetProperty(ref _leaveStartTime, value);
        }

        public string LeaveEndTime
        {
            get => _leaveEndTime;
            set => SetProperty(ref _leaveEndTime, value);
        }

        public string RequestStatus
        {
            get => _requestStatus;
            set => SetProperty(ref _requestStatus, value);
        }

        public bool IsFullDay
        {
            get => _isFullDay;
            set => SetProperty(ref _isFullDay, value);
        }

        public bool IsMultipleDays
        {
            get => _isMultipleDays;
            set => SetProperty(ref _isMultipleDays, value);
        }

        public bool IsPartialDay
        {
            get => _isPartialDay;
            set => SetProperty(ref _isPartialDay, value);
        }

        #endregion
        
        #region Methods

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Published with true on every arrival, whatever the navigation mode, before any
            // parameter is read.
            _eventAggregator.GetEvent<RosterSyncedEvent>().Publish(true);
            
            var mode = parameters.GetNavigationMode();

	        if (mode == NavigationMode.New)
	        {
		        // GetValue reads the request info without a presence check, and Initialize
		        // dereferences it, so a new navigation needs this parameter.
		        _requestLeaveInfo = parameters.GetValue<RequestLeaveInfo>(NavigationParameterKeys.RequestLeaveInfo);
                Initialize();
	        }

            // Read on every arrival, not only new ones, so the status and warning flag follow
            // whichever episode model was passed last.
            if (parameters.TryGetValue(NavigationParameterKeys.Data, out LeaveEntitlementEpisodeModel leaveEntitlementEpisodeModel))
            {
                _leaveEntitlementEpisodeModel = leaveEntitlementEpisodeModel;
                
                // True only when some non-null rule breakage has at least one message. A null
                // breakage list, or breakages with null or empty message lists, give false and the
                // plain awaiting-approval status.
                _hasWarnings = _leaveEntitlementEpisodeModel.RuleBreakages?.Any(r => r?.Messages?.Any() == true) == true;
                
                if (_hasWarnings)
                {
                    RequestStatus = LocalizationService.Translate("AwaitingApprovalWithWarnings");
                }
                else
                {
                    RequestStatus = LocalizationService.Translate("AwaitingApproval");
                }
            }
        }

        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
            
            // A null parameter set is replaced by a new one so the ShouldNavigateBack flag can
            // still be added.
            parameters ??= new NavigationParameters();
            
            parameters.Add(NavigationParameterKeys.ShouldNavigateBack, true);

            // The warnings popup opens only after this popup is left, carrying the episode model
            // kept from OnNavigatedTo.
            if (_hasWarnings)
            {
                var navParams = new NavigationParameters
                {
                    { NavigationParameterKeys.LeaveEntitlementEpisode, _leaveEntitlementEpisodeModel }
                };

                await PopupNavigationService.NavigateAsync(NavigationRoutes.LeaveEpisodeWarningsPopup, navParams);
            }
        }
        
        /// <summary>
        /// Maps the request info to the display properties. Full-day leave on one calendar date
        /// sets IsFullDay with just a start date, and full-day leave over several dates sets
        /// IsMultipleDays with both dates. Anything else is a partial day, with start and end times
        /// as text.
        /// </summary>
        private void Initialize()
        {
          LeaveTitle = _requestLeaveInfo.NonEffectiveReason;
                
                if (_requestLeaveInfo.IsFullDay)
                {
                    // Compares only the date parts, so a start and end on the same day at
                    // different times still count as one day.
                    if (_requestLeaveInfo.StartDate.Date == _requestLeaveInfo.EndDate.Date)
                    {
                        IsFullDay = true;
                        IsMultipleDays = false;
                        LeaveStartDate = _requestLeaveInfo.StartDate;
                    }
                    else
                    {
                        IsFullDay = false;
                        IsMultipleDays = true;
                        LeaveStartDate = _requestLeaveInfo.StartDate;
                        LeaveEndtDate = _requestLeaveInfo.EndDate;
                    }
                }
                else
                {
                    IsPartialDay = true;
                    LeaveStartTime = _requestLeaveInfo.StartTime.ToString();
                    LeaveEndTime = _requestLeaveInfo.EndTime.ToString();
                    LeaveStartDate = _requestLeaveInfo.StartDate;
                }

                string leaveDuration;
                // The plural unit is used only above one: a duration of 2 gives days and 1 gives
                // day. The translated word is lowercased, and a null translation leaves just the
                // number and a space.
                if (_requestLeaveInfo.FullDayDuration > 1)
                {
                    leaveDuration = LocalizationService.Translate("Days")?.ToLower();
                }
                else
                {
                    leaveDuration = LocalizationService.Translate("Day")?.ToLower();
                }
                            
                string leaveHourDuration;
                // Hours switch to the plural at 2, so 3 becomes 3 hours and 1 becomes 1 hour.
                if (_requestLeaveInfo.PartialDayDurationHours >= 2)
                {
                    leaveHourDuration = LocalizationService.Translate("Hours")?.ToLower();
                }
                else
                {
                    leaveHourDuration = LocalizationService.Translate("Hour")?.ToLower();
                }
                            
                // Only one of the two unit words is used: full-day leave shows the day count,
                // partial leave the hour count.
                LeaveTime = _requestLeaveInfo.IsFullDay 
                    ? $"{_requestLeaveInfo.FullDayDuration} {leaveDuration}" 
                    : $"{_requestLeaveInfo.PartialDayDurationHours} {leaveHourDuration}";
        }
        
        #endregion
    }
}
