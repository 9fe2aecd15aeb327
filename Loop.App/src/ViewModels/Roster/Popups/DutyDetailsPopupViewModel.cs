/*
 * Shows one staff member's duty received on navigation and sets the title straight away. A missing
 * activity name or resource unit is then filled in from the staff member service for the selected
 * customer. The lookup runs only when one of the two is blank, and it writes into the same
 * DutyResourceModel instance that was passed in.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Users;
using Loop.Core.Roster.Services;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Roster.Popups
{
    /// <summary>
    /// The duty of a member of staff on a duty (SelectedDuty, a DutyResourceModel): their name as
    /// the title, and the shift and unit, looked up when the member does not carry them.
    /// </summary>
    public class DutyDetailsPopupViewModel : BasePopupViewModel
    {
        private readonly ICustomerService _customerService;
        private readonly IStaffMemberService _staffMemberService;
        private DutyResourceModel _duty;
        private string _title;

        public DutyDetailsPopupViewModel(IPopupNavigationService popupNavigationService,
            ILocalizationService localizationService,
            ICustomerService customerService,
            IStaffMemberService staffMemberService)
            : base(popupNavigationService, localizationService)
        {
            _customerService = customerService;
            _staffMemberService = staffMemberService;
        }

        public DutyResourceModel Duty
        {
            get => _duty;
            set => SetProperty(ref _duty, value);
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // Anything other than a DutyResourceModel under SelectedDuty leaves the popup empty.
            if (!parameters.TryGetValue(NavigationParameterKeys.SelectedDuty, out IAssignedStaff staff) || !(staff is DutyResourceModel duty))
            {
                return;
            }

            Title = duty.FullName;
            Duty = duty;
            if (string.IsNullOrWhiteSpace(duty.ActivityName) || string.IsNullOrWhiteSpace(duty.ResourceUnit))
            {
                await LoadDetailsAsync(duty);
            }
        }

        private async Task LoadDetailsAsync(DutyResourceModel duty)
        {
            IsBusy = true;
            try
            {
                var customer = await _customerService.GetSelectedCustomerAsync();
                // A failed or empty result leaves the duty untouched, and the finally block still
                // resets IsBusy.
                var result = await _staffMemberService.GetStaffMemberDutyDetailsAsync(customer, duty);
                if (result.IsSuccess && result.Data != null)
                {
                    // The ??= operator fills only nulls, so an empty or whitespace value triggers
                    // the lookup but is kept as it was.
                    duty.ActivityName ??= result.Data.ActivityName;
                    duty.ResourceUnit ??= result.Data.ResourceUnit;
                    // Clearing Duty before assigning the same instance again makes the second
                    // assignment a change of value, so bindings on Duty re-read the filled-in
                    // fields.
                    Duty = null;
                    Duty = duty;
                }
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
