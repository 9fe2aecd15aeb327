using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.HealthRoster;
using Loop.Core.Roster.Models.UnitPreferences;

namespace Loop.Core.Roster.Services
{
    /// <summary>
    /// Service to provide access to Bank Duties
    /// </summary>
    public interface IBankDutiesService
    {
        /// <summary>
        /// Get bank duties grouped by date
        /// </summary>
        /// <param name="selectedCustomer"></param>
        /// <param name="request"></param>
        /// <param name="healthRosterSettings"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<GroupedDutiesModel> GetBankAndCloudStaffDutiesAsync(Customer selectedCustomer, BankAndCloudStaffDutiesRequest request, HealthRosterSettings healthRosterSettings, CancellationToken cancellationToken);

        /// <summary>
        /// Gets all the bank duties that are part of a block request
        /// </summary>
        /// <param name="customer"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="blockDutyId"></param>
        /// <param name="healthRosterSettings"></param>
        /// <param name="canBookLocalCloudStaffDuties"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<QueryResult<IEnumerable<GroupedDutyModel>>> GetBankDutiesPartOfBlockAsync(Customer customer, DateTime from, DateTime to, string blockDutyId, HealthRosterSettings healthRosterSettings, bool canBookLocalCloudStaffDuties, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Submit a book request the backend.
        /// </summary>
        /// <param name="customer"></param>
        /// <param name="bankDuty"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<CommandResult<bool>> SubmitBookRequestAsync(Customer customer, BankDuty bankDuty, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Submit express interest request to backend.
        /// </summary>
        /// <param name="selectedCustomer"></param>
        /// <param name="bankDuty"></param>
        /// <returns></returns>
        Task<CommandResult<bool>> SubmitExpressInterestRequestAsync(Customer selectedCustomer, BankDuty bankDuty, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Book block of bank duties
        /// </summary>
        /// <param name="customer"></param>
        /// <param name="bankDuty"></param>
        /// <returns></returns>
        Task<CommandResult<bool>> BookBlockAsync(Customer customer, BankDuty bankDuty, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Cancel duty assigment with reason
        /// </summary>
        /// <param name="customer"></param>
        /// <param name="bankDuty"></param>
        /// <param name="cancelDutyReason"></param>
        /// <returns></returns>
        Task<CommandResult<bool>> CancelDutyAssignmentWithReasonAsync(Customer customer, DutyModel bankDuty, CancelDutyReason cancelDutyReason, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Remove express interest request
        /// </summary>
        /// <param name="customer"></param>
        /// <param name="bankDuty"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<CommandResult<bool>> RemoveExpressInterestRequestAsync(Customer customer, BankDuty bankDuty, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Express interest block of bank duties
        /// </summary>
        /// <param name="customer"></param>
        /// <param name="bankDuty"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<CommandResult<bool>> ExpressInterestBlockAsync(Customer customer, BankDuty bankDuty, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Remove express interest block of bank duties
        /// </summary>
        /// <param name="customer"></param>
        /// <param name="bankDuty"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<CommandResult<bool>> RemoveExpressInterestBlockAsync(Customer customer, BankDuty bankDuty, CancellationToken? cancellationToken = null);


        /// <summary>
        /// Format grouped duty models
        /// </summary>
        /// <param name="bankDuties"></param>
        /// <param name="titles"></param>
        /// <returns></returns>
        IEnumerable<GroupedDutyModel> FormatGroupedDutyModels(IEnumerable<BankDuty> bankDuties, List<string> titles);

        /// <summary>
        /// Get specified users available unit preferences
        /// </summary>
        /// <param name="customer"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<QueryResult<IEnumerable<UnitPreferenceModel>>> GetUnitPreferences(Customer customer, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Update user unit preferences
        /// </summary>
        /// <param name="unitPreference"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<CommandResult<bool>> UpdateUnitPreferences(UpdateUnitPreferenceDto unitPreference, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Determines if the the user should see the unit preferences tab
        /// </summary>
        /// <param name="customer"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        bool ShouldShowUnitPreferencesTab(Customer customer, CancellationToken? cancellationToken = null);
    }
}
