/*
 * Backs three picker popups of the leave flow, each showing a list and closing with the picked
 * item under its own navigation key. Reasons and postings arrive in OnNavigatedTo as sequences and
 * are copied into lists. The other kinds of leave come from ILeaveService once, at construction.
 * Picking is enabled only while the base view model's CanNavigate is true, and each command
 * re-checks when that changes.
 */
using System.Collections.Generic;
using System.Linq;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.Leave;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Leave.Popups
{
    /// <summary>
    /// The reasons leave may be taken for (LeaveReasons); the one picked comes back as
    /// LeaveReason.
    /// </summary>
    public class LeaveReasonsPopupViewModel : BasePopupViewModel
    {
        private List<LeaveReasonModel> _reasons = new List<LeaveReasonModel>();

        public LeaveReasonsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
            // The command parameter is the tapped reason, and it is passed back as is, null
            // included.
            SelectReasonCommand = new AsyncCommand<LeaveReasonModel>(reason => CloseAsync(new NavigationParameters { { NavigationParameterKeys.LeaveReason, reason } }),
                _ => CanNavigate).ObservesProperty(() => CanNavigate);
        }

        public IAsyncCommand<LeaveReasonModel> SelectReasonCommand { get; }

        public List<LeaveReasonModel> Reasons
        {
            get => _reasons;
            set => SetProperty(ref _reasons, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // A missing or null list becomes an empty one, so Reasons is never null after
            // navigation.
            Reasons = parameters.GetValue<IEnumerable<LeaveReasonModel>>(NavigationParameterKeys.LeaveReasons)?.ToList() ?? new List<LeaveReasonModel>();
        }
    }

    /// <summary>
    /// The postings leave can be requested for, one entitlement each (LeavePostings); the one
    /// picked comes back as LeavePosting.
    /// </summary>
    public class LeavePostingsPopupViewModel : BasePopupViewModel
    {
        private List<LeaveEntitlementModel> _postings = new List<LeaveEntitlementModel>();

        public LeavePostingsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
            // Each posting is represented by its entitlement, and that entitlement is what goes
            // back.
            SelectPostingCommand = new AsyncCommand<LeaveEntitlementModel>(posting => CloseAsync(new NavigationParameters { { NavigationParameterKeys.LeavePosting, posting } }),
                _ => CanNavigate).ObservesProperty(() => CanNavigate);
        }

        public IAsyncCommand<LeaveEntitlementModel> SelectPostingCommand { get; }

        public List<LeaveEntitlementModel> Postings
        {
            get => _postings;
            set => SetProperty(ref _postings, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // As with reasons, no postings passed means an empty list.
            Postings = parameters.GetValue<IEnumerable<LeaveEntitlementModel>>(NavigationParameterKeys.LeavePostings)?.ToList() ?? new List<LeaveEntitlementModel>();
        }
    }

    /// <summary>
    /// The other kinds of leave (parenting, sickness, other); the one picked comes back as
    /// OtherLeaveType.
    /// </summary>
    public class SelectOtherLeavePopupViewModel : BasePopupViewModel
    {
        public SelectOtherLeavePopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService, ILeaveService leaveService)
            : base(popupNavigationService, localizationService)
        {
            // The list is built when the popup is created and is not reloaded on navigation.
            OtherLeaveTypes = leaveService.GetOtherLeaveTypes().ToList();
            // LeaveLandingSectionViewModel maps the returned type to a tab by comparing its name
            // with the translated leave names.
            SelectOtherLeaveCommand = new AsyncCommand<OtherLeaveTypeModel>(type => CloseAsync(new NavigationParameters { { NavigationParameterKeys.OtherLeaveType, type } }),
                _ => CanNavigate).ObservesProperty(() => CanNavigate);
        }

        public IAsyncCommand<OtherLeaveTypeModel> SelectOtherLeaveCommand { get; }

        public List<OtherLeaveTypeModel> OtherLeaveTypes { get; }
    }
}
