using System;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto.EmployeeAccess
{
    /// <summary>
    /// The hours left (positive) or over (negative) on each contract, in minutes.
    /// </summary>
    public class PersonHoursBalancesDto
    {
        public List<PersonHoursBalanceDto> PersonHoursBalances { get; set; }
    }

    public class PersonHoursBalanceDto
    {
        public int Balance { get; set; }
        public DateTime BalanceDate { get; set; }
        public string GradeName { get; set; }
        public bool IsSubstantive { get; set; }
        public List<string> PostingOrgUnitNames { get; set; }
    }

    /// <summary>
    /// The balances of the norm periods of each grade.
    /// </summary>
    public class NormPeriodBalancesDto
    {
        public List<NormPeriodBalanceDto> PersonHoursPeriodBalances { get; set; }
    }

    public class NormPeriodBalanceDto
    {
        public string GradeName { get; set; }
        public List<HoursPeriodBalanceDto> HoursPeriodBalances { get; set; }
    }

    public class HoursPeriodBalanceDto
    {
        public DateTime PeriodStart { get; set; }
        public DateTime PeriodEnd { get; set; }
        public double Balance { get; set; }
    }

    /// <summary>
    /// The programmed activity (PA) session balances of one activity category.
    /// </summary>
    public class PASessionPeriodBalanceDto
    {
        public string ActivityCategoryName { get; set; }
        public List<SessionPeriodBalanceDto> SessionPeriodBalances { get; set; }
    }

    public class SessionPeriodBalanceDto
    {
        public DateTime PeriodStart { get; set; }
        public DateTime PeriodEnd { get; set; }
        public double Balance { get; set; }
        public double DutyRequestBalance { get; set; }
        public bool AllowRequestsOverRosterDemand { get; set; }
    }
}
