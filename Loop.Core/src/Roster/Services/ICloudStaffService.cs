using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.CloudStaff;
using Loop.Core.Roster.Models.Grades;

namespace Loop.Core.Roster.Services
{
    /// <summary>
    /// Cloud Staff Service contract
    /// </summary>
    public interface ICloudStaffService
    {
        /// <summary>
        /// Cloud staff user prefererences key
        /// </summary>
        string CloudStaffUserPreferencesKey { get; }

        /// <summary>
        /// Get terms and conditions
        /// </summary>
        /// <param name="selectedCustomer"></param>
        /// <returns></returns>
        Task<QueryResult<string>> GetTermsAndConditions(Customer selectedCustomer, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Get organisations
        /// </summary>
        /// <param name="selectedCustomer"></param>
        /// <returns></returns>
        Task<QueryResult<IEnumerable<Organisation>>> GetOrganisations(Customer selectedCustomer, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Opt in cloud staff
        /// </summary>
        /// <param name="selectedCustomer"></param>
        /// <param name="userContextHealthRosterPersonId"></param>
        /// <returns></returns>
        Task<CommandResult<bool>> OptInAsync(Customer selectedCustomer, string userContextHealthRosterPersonId, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Opt out cloud staff
        /// </summary>
        /// <param name="selectedCustomer"></param>
        /// <param name="userContextHealthRosterPersonId"></param>
        /// <returns></returns>
        Task<OptOutCommandResponse> OptOutAsync(Customer selectedCustomer, string userContextHealthRosterPersonId, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Get cloud staff duties
        /// </summary>
        /// <param name="selectedCustomer"></param>
        /// <param name="customerCodes"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="canBookLocalCloudStaffDuties"></param>
        /// <param name="filterSettings"></param>
        /// <returns></returns>
        Task<QueryResult<IEnumerable<BankDuty>>> GetCloudStaffDuties(Customer selectedCustomer,
            List<string> customerCodes,
            string personID,
            DateTime from,
            DateTime to,
            bool canBookLocalCloudStaffDuties,
            List<Grade> grades,
            List<GradeType> gradeTypes,
            BankDutyFilterSettings filterSettings,
            CancellationToken? cancellationToken = null);

        /// <summary>
        /// Express interest in a cloud duty
        /// </summary>
        /// <param name="selectedCustomer"></param>
        /// <param name="dutyId"></param>
        /// <param name="bankDutyMostSuitableCollaborativeBankPostingId"></param>
        /// <returns></returns>
        Task<CloudStaffCommandResponse> ExpressInterestCloudDutyAsync(Customer selectedCustomer, string dutyId, string bankDutyMostSuitableCollaborativeBankPostingId, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Request to book a direct book cloud staff duty
        /// </summary>
        /// <param name="customer"></param>
        /// <param name="bankDuty"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<BookCommandResponse> SubmitBookRequestAsync(Customer customer, BankDuty bankDuty, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Block version of SubmitBookRequestAsync. It takes the same arguments and returns a
        /// BookCommandResponse instead of a CommandResult.
        /// </summary>
        Task<BookCommandResponse> SubmitBookBlockRequestAsync(Customer customer, BankDuty bankDuty, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Express interest in block request
        /// </summary>
        /// <param name="selectedCustomer"></param>
        /// <param name="dutyId"></param>
        /// <param name="bankDutyMostSuitableCollaborativeBankPostingId"></param>
        /// <returns></returns>
        Task<CloudStaffCommandResponse> BlockExpressInterestCloudDutyAsync(Customer selectedCustomer, string dutyId, string bankDutyMostSuitableCollaborativeBankPostingId, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Remove Express Interest
        /// </summary>
        /// <param name="selectedCustomer"></param>
        /// <param name="dutyId"></param>
        /// <param name="bankDutyMostSuitableCollaborativeBankPostingId"></param>
        /// <returns></returns>
        Task<CloudStaffCommandResponse> RemoveExpressInterestCloudDutyAsync(Customer selectedCustomer, string dutyId, string bankDutyMostSuitableCollaborativeBankPostingId, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Remove block Express Interest
        /// </summary>
        /// <param name="selectedCustomer"></param>
        /// <param name="dutyId"></param>
        /// <param name="bankDutyMostSuitableCollaborativeBankPostingId"></param>
        /// <returns></returns>
        Task<CloudStaffCommandResponse> RemoveBlockExpressInterestCloudDutyAsync(Customer selectedCustomer, string dutyId, string bankDutyMostSuitableCollaborativeBankPostingId, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Confirm timesheet
        /// </summary>
        /// <param name="customer"></param>
        /// <param name="dutyId"></param>
        /// <param name="timesheetRequest"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<CloudStaffCommandResponse> ConfirmTimesheetRequestAsync(Customer customer, string dutyId, TimesheetRequest timesheetRequest, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Save specified cloud staff user preferences
        /// </summary>
        /// <param name="customer"></param>
        /// <param name="key"></param>
        /// <param name="organisations"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<CommandResult<bool>> StoreUserPreferencesAsync(Customer customer, string key, List<Organisation> organisations, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Get specified cloud staff user preferences
        /// </summary>
        /// <param name="selectedCustomer"></param>
        /// <param name="userId"></param>
        /// <param name="key"></param>
        /// <param name="organisations"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<QueryResult<List<Organisation>>> GetUserPreferencesAsync(Customer selectedCustomer, int userId, string key, List<Organisation> organisations, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Get cloud staff opt in messages for a specific customer
        /// </summary>
        /// <param name="customerCode"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<QueryResult<CloudStaffOptInDto>> GetCloudStaffOptInMessages(string customerCode, CancellationToken? cancellationToken = null);
    }
}
