/*
 * Declares reads for a person's roster: item and activity details, timeline duties, a calendar
 * month, a week of items, duties also assigned to others, and net hours, norm period and session
 * period balances. Every async member takes a Customer and returns a QueryResult. Only
 * CanShowOtherPeoplesGrade is synchronous, and the activity and also-assigned reads take that same
 * decision as a bool parameter.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.CloudStaff;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Grades;
using Loop.Core.Roster.Models.Personal;
using System.Collections.ObjectModel;

namespace Loop.Core.Roster.Services
{
    public interface IPersonalRosterService
    {
        /// <summary>
        /// The two bool flags come after the cancellation token, so setting either by position also
        /// needs a token value.
        /// </summary>
        Task<QueryResult<IRosterItem>> GetRosterItemDetailsAsync(Customer customer, IRosterItem rosterItem, CancellationToken? cancellationToken = null,
            bool isPayPeriodConfirmation = false, bool isRequestDuty = false);
        Task<QueryResult<IEnumerable<DutyModel>>> GetTimelineDutiesAsync(bool refresh, Customer customer, bool isCloudStaffEligible, List<Organisation> preferences, CancellationToken? cancellationToken = null);
        /// <summary>
        /// validApprovalStatus defaults to true. isSwapsRoster is a nullable bool defaulting to
        /// false, so null is a third value distinct from false.
        /// </summary>
        Task<QueryResult<CalendarMonth>> GetPersonalRosterAsync(bool refresh, Customer customer, bool isCloudStaffEligible, DateTime targetMonth, PersonalRosterFilter personalRosterFilter, List<Organisation> preferences, bool validApprovalStatus = true, bool? isSwapsRoster = false, CancellationToken? cancellationToken = null);
        Task<QueryResult<IRosterItem>> GetActivityDetailsAsync(Customer customer, IRosterItem rosterItem, bool canShowOtherPeoplesGrade, CancellationToken? cancellationToken = null);
        Task<QueryResult<List<DutyResourceModel>>> GetAlsoAssignedDutyAssignments(Customer customer, IRosterItem rosterItem, bool canShowOtherPeoplesGrade, CancellationToken? cancellationToken = null);
        Task<QueryResult<IEnumerable<IRosterItem>>> GetPersonalRosterForWeek(Customer customer, DateTime date, bool useLocation = true, bool validApprovalStatus = true, CancellationToken? cancellationToken = null);
        /// <summary>
        /// Returns an ObservableCollection inside the QueryResult, unlike the List and IEnumerable
        /// results elsewhere here.
        /// </summary>
        Task<QueryResult<ObservableCollection<NetHoursBalanceContract>>> GetNetHoursLeft(Customer customer, DateTime from, DateTime to, CancellationToken? cancellationToken = null);
        bool CanShowOtherPeoplesGrade(Customer customer);
        Task<QueryResult<NormPeriodBalancesContract>> GetNormPeriodsBalance(Customer customer, DateTime from, DateTime to, CancellationToken? cancellationToken = null);
        /// <summary>
        /// postingId is optional and nullable, defaulting to null.
        /// </summary>
        Task<QueryResult<List<PASessionPeriodBalanceContract>>> GetSessionPeriodBalances(Customer customer, DateTime from, DateTime to, int? postingId = null, CancellationToken? cancellationToken = null);
    }
}
