/*
 * Decides which roster menu entries a customer may see, using the customer passed in or, when it
 * is null, the selected one. Most flags need base rostering features first and then one feature's
 * IsEnabled toggle. Bank-person status comes from the user's postings and decides which
 * availability toggles apply. Timesheets and pay period confirmation combine a feature toggle with
 * a minimum HealthRoster version check from the employee access service.
 */
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Models.Menu;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Roster.Services.Implementations
{
    public class RosterMenuService : IRosterMenuService
    {
        /// <summary>
        /// Minimum versions passed to CheckMinimumHealthRosterVersion by the timesheet and pay
        /// period confirmation checks.
        /// </summary>
        private const string MinimumTimesheetHealthrosterVersion = "11.3.1029.7";
        private const string MinimumSwapsMainMenuButtonHealthRosterVersion = "11.3.4000";
        private const string MinimumPayPeriodConfirmationMenuButtonHealthRosterVersion = "11.4.2000";

        private readonly ICustomerService customerService;
        private readonly IUserRosterService userRosterService;
        private readonly ILocalizationService localizationService;
        private readonly IEmployeeAccessClientService employeeAccessClientService;

        public RosterMenuService(ICustomerService customerService, IUserRosterService userRosterService, ILocalizationService localizationService, IEmployeeAccessClientService employeeAccessClientService)
        {
            this.customerService = customerService;
            this.userRosterService = userRosterService;
            this.localizationService = localizationService;
            this.employeeAccessClientService = employeeAccessClientService;
        }

        public async Task<RosterMenu> GetRosterMenuAsync(Customer customer, CancellationToken? cancellationToken = null)
        {
            customer ??= await customerService.GetSelectedCustomerAsync();
            bool baseRosteringFeaturesAvailable = customer?.AppFeatures?.BaseRosteringFeaturesAvailable() == true;
            // The && short-circuits, so postings and the timesheet version check are only fetched
            // when base rostering features are available.
            bool isBankPerson = baseRosteringFeaturesAvailable && await IsBankPersonAsync(customer);
            bool isTimesheetEnabled = baseRosteringFeaturesAvailable && await IsTimesheetFunctionEnabled(customer);

            // Clock in/out is the only flag here not gated on base rostering features.
            var rosterMenu = new RosterMenu()
            {
                CanViewCallOuts = baseRosteringFeaturesAvailable && customer?.AppFeatures?.CallOuts?.IsEnabled == true,
                CanViewLeave = baseRosteringFeaturesAvailable && customer?.AppFeatures?.IsLeaveMenuAvailable() == true,
                CanViewRequestDuty = baseRosteringFeaturesAvailable && customer?.AppFeatures?.RequestDuty?.IsEnabled == true,
                CanViewAvailableBankDuties = baseRosteringFeaturesAvailable && customer?.AppFeatures?.VacantBankDuties?.IsEnabled == true,
                CanViewRecordAvailability = CanRecordAvailability(customer, isBankPerson),
                CanViewClockInOut = customer?.AppFeatures?.TimeClocksSwipeAndGo?.IsEnabled == true,
                CanViewTimesheets = isTimesheetEnabled
            };

            // The title is only set when bank duties are visible; otherwise it stays unset.
            if (rosterMenu.CanViewAvailableBankDuties)
            {
                // A customer with AlternativeLogoOnLogin enabled gets the "AvailableLocumDuties"
                // text instead of "AvailableBankDuties".
                rosterMenu.AvailableBankDutiesTitle = localizationService.Translate(customer?.AppFeatures?.AlternativeLogoOnLogin?.IsEnabled == true ? "AvailableLocumDuties" : "AvailableBankDuties");
            }
            return rosterMenu;
        }

        /// <summary>
        /// Returns true only when the postings call succeeds with data and every posting is in a
        /// bank unit; a failed call, null data or missing base features gives false.
        /// </summary>
        public async Task<bool> IsBankPersonAsync(Customer customer)
        {
            if (customer?.AppFeatures?.BaseRosteringFeaturesAvailable() == true)
            {
                var postings = await userRosterService.GetPostingsAsync(false, customer);
                if (postings.IsSuccess && postings.Data != null)
                {
                    // All returns true for an empty sequence, so a user with no postings counts as
                    // a bank person.
                    return postings.Data?.All(posting => posting.IsInBankUnit) == true;
                }
            }
            return false;
        }

        /// <summary>
        /// Check if user can record availability.
        /// </summary>
        /// <param name="customer">Customer</param>
        /// <param name="isBankPerson">Is person in a bank unit?</param>
        /// <returns>True if user can record availability, false if not</returns>
        public bool CanRecordAvailability(Customer customer, bool isBankPerson)
        {
            return customer?.AppFeatures?.BaseRosteringFeaturesAvailable() is true &&
                    ((isBankPerson && customer?.AppFeatures?.BankAvailability?.IsEnabled is true) ||
                    (!isBankPerson && ((customer?.AppFeatures?.BankAvailability?.IsEnabled is true) || customer?.AppFeatures?.SubstantiveAvailability?.IsEnabled is true)));
        }

        private async Task<bool> IsTimesheetFunctionEnabled(Customer customer)
        {
            // Only an explicit false ends the check here; a null AppFeatures or ViewWebTimesheets
            // makes the comparison false, so the version check still decides.
            if (customer?.AppFeatures?.ViewWebTimesheets?.IsEnabled == false)
            {
                return false;
            }

            return employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumTimesheetHealthrosterVersion);
        }

        /// <summary>
        /// Same rule as the timesheet check: an explicitly disabled toggle gives false, anything
        /// else falls through to the minimum version check.
        /// </summary>
        public async Task<bool> IsPayPeriodConfirmationFunctionEnabled(Customer customer)
        {
            if (customer?.AppFeatures?.PayPeriodConfirmation?.IsEnabled == false)
            {
                return false;
            }

            return employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumPayPeriodConfirmationMenuButtonHealthRosterVersion);
        }
    }
}
