/*
 * Decides which leave-type buttons a request-leave popup shows, and opens the leave request screen
 * for the type that is tapped. OnNavigatedTo reads entitlement lists, an other-leave type and
 * per-type tab flags from the navigation parameters on first arrival, then sets the five
 * *LeaveVisible properties from them. Each request command calls NavigateToLeaveRequestAsync with
 * its LeaveType. That method passes the type and a stored entitlement list on to the request
 * route. All five commands share CanNavigate, so while one navigation is under way none of them
 * can run.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.Leave;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Leave.Popups
{
    public class RequestLeavePopupViewModel : BasePopupViewModel
    {
        #region Fields

        /// <summary>
        /// Bound visibility of each leave-type option. These are set only in OnNavigatedTo, where
        /// each one combines entitlement activity with the matching tab flag.
        /// </summary>
        private bool _annualLeaveVisible;
        
        private bool _studyLeaveVisible;
        
        private bool _otherLeaveVisible;
        
        private bool _parentingLeaveVisible;
        
        private bool _sicknessLeaveVisible;
        
        /// <summary>
        /// Tab flags as passed in by the caller. OnNavigatedTo fills these fields directly through
        /// TryGetValue, so the property setters and their change notifications are not used for
        /// that first load.
        /// </summary>
        private bool _annualTabVisible;
        
        private bool _studyTabVisible;
        
        private bool _otherTabVisible;
        
        private bool _parentingTabVisible;
        
        private bool _sicknessTabVisible;
        
        /// <summary>
        /// Entitlement lists kept from navigation so NavigateToLeaveRequestAsync can forward them.
        /// There are only three, and sickness and parenting requests forward the other-leave list.
        /// </summary>
        private IEnumerable<LeaveEntitlementModel> _annualEntitlements;
        
        private IEnumerable<LeaveEntitlementModel> _studyEntitlements;
        
        private IEnumerable<LeaveEntitlementModel> _otherEntitlements;
        
        private IAsyncCommand _requestAnnualLeaveCommand;
        
        private IAsyncCommand _requestStudyLeaveCommand;
        
        private IAsyncCommand _requestOtherLeaveCommand;
        
        private IAsyncCommand _requestParentingLeaveCommand;

        private IAsyncCommand _requestSicknessLeaveCommand;

        #endregion

        #region Constructors

        public RequestLeavePopupViewModel(
            IPopupNavigationService popupNavigationService,
            ILocalizationService localizationService) : base(popupNavigationService, localizationService)
        {
            // Starts enabled so every request command can execute as soon as the popup opens.
            CanNavigate = true;
        }

        #endregion

        #region Properties

        public bool AnnualLeaveVisible
        {
            get => _annualLeaveVisible;
            set => SetProperty(ref _annualLeaveVisible, value);
        }
        
        public bool StudyLeaveVisible
        {
            get => _studyLeaveVisible;
            set => SetProperty(ref _studyLeaveVisible, value);
        }
        
        public bool OtherLeaveVisible
        {
            get => _otherLeaveVisible;
            set => SetProperty(ref _otherLeaveVisible, value);
        }

        public bool ParentingLeaveVisible
        {
            get => _parentingLeaveVisible;
            set => SetProperty(ref _parentingLeaveVisible, value);
        }

        public bool SicknessLeaveVisible
        {
            get => _sicknessLeaveVisible;
            set => SetProperty(ref _sicknessLeaveVisible, value);
        }
        
        public bool AnnualTabVisible
        {
            get => _annualTabVisible;
            set => SetProperty(ref _annualTabVisible, value);
        }

        public bool StudyTabVisible
        {
            get => _studyTabVisible;
            set => SetProperty(ref _studyTabVisible, value);
        }

        public bool OtherTabVisible
        {
            get => _otherTabVisible;
            set => SetProperty(ref _otherTabVisible, value);
        }
        
        public bool ParentingTabVisible
        {
            get => _parentingTabVisible;
            set => SetProperty(ref _parentingTabVisible, value);
        }
        
        public bool SicknessTabVisible
        {
            get => _sicknessTabVisible;
            set => SetProperty(ref _sicknessTabVisible, value);
        }

        /// <summary>
        /// Each command is built once on first access and cached in its field. It can run only
        /// while CanNavigate is true, and it observes CanNavigate so its can-execute state follows
        /// it.
        /// </summary>
        public IAsyncCommand RequestAnnualLeaveCommand =>_requestAnnualLeaveCommand ??= new AsyncCommand(
            async () => await NavigateToLeaveRequestAsync(LeaveType.Annual),
            () => CanNavigate)
            .ObservesProperty(() => CanNavigate);

        public IAsyncCommand RequestStudyLeaveCommand =>
            _requestStudyLeaveCommand ??= new AsyncCommand(
                    async () => await NavigateToLeaveRequestAsync(LeaveType.Study),
                    () => CanNavigate)
                .ObservesProperty(() => CanNavigate);

        public IAsyncCommand RequestOtherLeaveCommand =>
            _requestOtherLeaveCommand ??= new AsyncCommand(
                    async () => await NavigateToLeaveRequestAsync(LeaveType.Other),
                    () => CanNavigate)
                .ObservesProperty(() => CanNavigate);

        public IAsyncCommand RequestParentingLeaveCommand =>
            _requestParentingLeaveCommand ??= new AsyncCommand(
                    async () => await NavigateToLeaveRequestAsync(LeaveType.Parenting),
                    () => CanNavigate)
                .ObservesProperty(() => CanNavigate);

        public IAsyncCommand RequestSicknessLeaveCommand =>
            _requestSicknessLeaveCommand ??= new AsyncCommand(
                    async () => await NavigateToLeaveRequestAsync(LeaveType.Sickness),
                    () => CanNavigate)
                .ObservesProperty(() => CanNavigate);
        
        #endregion Properties

        #region Methods

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Only a fresh navigation loads parameters; returning to this popup keeps the state
            // set on first arrival.
            var mode = parameters.GetNavigationMode();
            if (mode == NavigationMode.New)
            {
                parameters.TryGetValue(NavigationParameterKeys.AnnualEntitlementPeriods, out _annualEntitlements);
                parameters.TryGetValue(NavigationParameterKeys.StudyEntitlementPeriods, out _studyEntitlements);
                parameters.TryGetValue(NavigationParameterKeys.OtherEntitlementPeriods, out _otherEntitlements);
                parameters.TryGetValue(NavigationParameterKeys.OtherLeaveType, out OtherLeaveTypeModel otherLeaveType);
                
                parameters.TryGetValue(NavigationParameterKeys.IsAnnualTabVisible, out _annualTabVisible);
                parameters.TryGetValue(NavigationParameterKeys.IsStudyTabVisible, out _studyTabVisible);
                parameters.TryGetValue(NavigationParameterKeys.IsOtherTabVisible, out _otherTabVisible);
                parameters.TryGetValue(NavigationParameterKeys.IsParentingTabVisible, out _parentingTabVisible);
                parameters.TryGetValue(NavigationParameterKeys.IsSicknessTabVisible, out _sicknessTabVisible);
                
                // An option shows if any entitlement in its list is active or its tab flag is set,
                // and a null list counts as having no active entitlement. For example, a list with
                // one inactive and one active entry shows annual leave even with the tab flag
                // false, while a null list with the flag false hides it.
                AnnualLeaveVisible = _annualEntitlements?.Any(x => x.IsActive) == true || _annualTabVisible;
                StudyLeaveVisible = _studyEntitlements?.Any(x => x.IsActive) == true || _studyTabVisible;
                OtherLeaveVisible = _otherEntitlements?.Any(x => x.IsActive) == true || _otherTabVisible;

                // When the other-leave type's name matches the translated Parenting label and the
                // parenting tab flag is set, the other-leave option is swapped for the parenting
                // one. A null other-leave type skips this.
                if (otherLeaveType?.Name == LocalizationService.Translate(nameof(LeaveType.Parenting)) 
                    && _parentingTabVisible)
                {
                    ParentingLeaveVisible = true;
                    OtherLeaveVisible = false;
                }
        
                // Same swap for sickness: it hides the other-leave option even if the entitlement
                // check above made it visible.
                if (otherLeaveType?.Name == LocalizationService.Translate(nameof(LeaveType.Sickness)) 
                    && _sicknessTabVisible)
                {
                    SicknessLeaveVisible = true;
                    OtherLeaveVisible = false;
                }
            }
        }

        /// <summary>
        /// Opens the request-leave route with the chosen type and an entitlement list, blocking all
        /// five commands until the awaited navigation returns.
        /// </summary>
        private async Task NavigateToLeaveRequestAsync(LeaveType leaveType)
        {
            CanNavigate = false;
	        
            var navParams = new NavigationParameters
            {
                { NavigationParameterKeys.LeaveType, leaveType }
            };

            // Annual and study use their own lists. Every other type, including sickness,
            // parenting and the default branch, sends the other-leave list under the same key.
            switch (leaveType)
            {
                case LeaveType.Annual:
                    navParams.Add(NavigationParameterKeys.LeaveEntitlements, _annualEntitlements);
                    break;
                case LeaveType.Study:
                    navParams.Add(NavigationParameterKeys.LeaveEntitlements, _studyEntitlements);
                    break;
                case LeaveType.Other:
                    navParams.Add(NavigationParameterKeys.LeaveEntitlements, _otherEntitlements);
                    break;
                case LeaveType.Sickness:
                    navParams.Add(NavigationParameterKeys.LeaveEntitlements, _otherEntitlements);
                    break;
                case LeaveType.Parenting:
                    navParams.Add(NavigationParameterKeys.LeaveEntitlements, _otherEntitlements);
                    break;
                default:
                    navParams.Add(NavigationParameterKeys.LeaveEntitlements, _otherEntitlements);
                    break;
            }

            await PopupNavigationService.NavigateAsync(NavigationRoutes.RequestLeave, navParams);
            CanNavigate = true;
        }

        #endregion
    }
}
