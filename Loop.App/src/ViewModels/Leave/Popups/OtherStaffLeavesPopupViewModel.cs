/*
 * Takes the entitlement passed under LeaveEntitlement and sets the date range from it, using today
 * for both ends when it is missing. It then asks the leave service for the selected customer's
 * annual leave allocation over that range. The week summaries it returns fill LeaveSummaries, and
 * SelectWeek runs on the first of them. The same method runs from WeekSelectedCommand when the
 * user taps a week. SelectWeek keeps one rule: only the week passed is flagged IsSelected, and
 * OtherStaff and IsOtherStaffEmpty always describe that week.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Leave;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Leave.Popups
{
    /// <summary>
    /// The annual leave of the person's colleagues over the entitlement's period (LeaveEntitlement):
    /// a row a week with the share of the team on leave, and for the week picked (the first to
    /// start with) who is on leave.
    /// </summary>
    public class OtherStaffLeavesPopupViewModel : BasePopupViewModel
    {
        private readonly ICustomerService _customerService;
        private readonly ILeaveService _leaveService;
        private List<AnnualLeaveWeekSummary> _leaveSummaries = new List<AnnualLeaveWeekSummary>();
        private List<OtherStaffLeaveSummary> _otherStaff = new List<OtherStaffLeaveSummary>();
        private DateTime _startDate;
        private DateTime _endDate;
        private bool _isOtherStaffEmpty = true;

        public OtherStaffLeavesPopupViewModel(IPopupNavigationService popupNavigationService,
            ILocalizationService localizationService,
            ICustomerService customerService,
            ILeaveService leaveService)
            : base(popupNavigationService, localizationService)
        {
            _customerService = customerService;
            _leaveService = leaveService;
            // The selection is synchronous, so the command wraps it and hands back a completed
            // task.
            WeekSelectedCommand = new AsyncCommand<AnnualLeaveWeekSummary>(week =>
            {
                SelectWeek(week);
                return Task.CompletedTask;
            });
        }

        public IAsyncCommand<AnnualLeaveWeekSummary> WeekSelectedCommand { get; }

        public List<AnnualLeaveWeekSummary> LeaveSummaries
        {
            get => _leaveSummaries;
            set => SetProperty(ref _leaveSummaries, value);
        }

        public List<OtherStaffLeaveSummary> OtherStaff
        {
            get => _otherStaff;
            set => SetProperty(ref _otherStaff, value);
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

        /// <summary>
        /// True when the range is a single day, as it is when no entitlement was given and both
        /// ends fall back to today.
        /// </summary>
        public bool IsForToday => StartDate.Date == EndDate.Date;

        public bool IsOtherStaffEmpty
        {
            get => _isOtherStaffEmpty;
            set => SetProperty(ref _isOtherStaffEmpty, value);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            var entitlement = parameters.GetValue<LeaveEntitlementModel>(NavigationParameterKeys.LeaveEntitlement);
            StartDate = entitlement?.StartDate ?? DateTime.Today;
            EndDate = entitlement?.EndDate ?? DateTime.Today;
            // IsForToday is computed from the dates and has no setter, so its change is announced
            // by hand after both dates are set.
            RaisePropertyChanged(nameof(IsForToday));
            // IsBusy is cleared in finally, so a failing customer or leave call does not leave the
            // popup busy.
            IsBusy = true;
            try
            {
                var customer = await _customerService.GetSelectedCustomerAsync();
                var result = await _leaveService.GetAnnualLeaveAllocationForPeriodAsync(customer, StartDate, EndDate, entitlement);
                // A missing result or summary list becomes an empty list, so SelectWeek below gets
                // null and clears the staff list.
                LeaveSummaries = result.Data?.AnnualLeaveWeekSummaries?.ToList() ?? new List<AnnualLeaveWeekSummary>();
                SelectWeek(LeaveSummaries.FirstOrDefault());
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void SelectWeek(AnnualLeaveWeekSummary week)
        {
            // Rows are compared by reference: with weeks A and B and B passed, A ends unselected
            // and B selected; passing null unselects every row.
            LeaveSummaries.ForEach(x => x.IsSelected = x == week);
            // A week with no staff list, or no week at all, gives an empty list, and
            // IsOtherStaffEmpty then turns true.
            OtherStaff = week?.OtherStaffLeaveSummaries?.ToList() ?? new List<OtherStaffLeaveSummary>();
            IsOtherStaffEmpty = !OtherStaff.Any();
        }
    }
}
