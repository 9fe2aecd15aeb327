/*
 * Pay period confirmations as the employee access service sends them. These are the current and
 * past periods the person is asked to agree with, the command that records their answer, and the
 * date range that past periods can be listed for.
 */
using System;
using System.Collections.Generic;

namespace Loop.Core.Roster.Dto.EmployeeAccess
{
    public class PersonPayPeriodConfirmationsDto
    {
        public List<PersonPayPeriodConfirmationDto> PersonPayPeriodConfirmations { get; set; }
    }

    /// <summary>
    /// Past periods arrive as the same item type and under the same property name as the current
    /// ones, so one reader can handle both lists.
    /// </summary>
    public class PersonHistoricalPayPeriodConfirmationsDto
    {
        public List<PersonPayPeriodConfirmationDto> PersonPayPeriodConfirmations { get; set; }
    }

    /// <summary>
    /// One pay period the person is asked to agree with. ConfirmationState is the service's text,
    /// such as "Agreed" or "Disagreed".
    /// </summary>
    public class PersonPayPeriodConfirmationDto
    {
        public string PersonPayPeriodConfirmationID { get; set; }
        public string PostingTitle { get; set; }
        public int PostingId { get; set; }
        public string ConfirmationState { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string WorkContractName { get; set; }
    }

    /// <summary>
    /// The answer names the period by its confirmation ID and says whether the person agrees, with
    /// optional comments.
    /// </summary>
    public class AgreeDisagreePersonPayPeriodConfirmationDto
    {
        public string PersonPayPeriodConfirmationID { get; set; }
        public bool IsAgreed { get; set; }
        public string Comments { get; set; }
        /// <summary>
        /// LockVersion goes back with the answer so the service can tell that the record it changes
        /// is the version the person saw.
        /// </summary>
        public int LockVersion { get; set; }
    }

    public class PersonHistoricalPayPeriodConfirmationsDateRangeDto
    {
        public PersonHistoricalPayPeriodConfirmationsDateRange PersonHistoricalPayPeriodConfirmationsDateRange { get; set; }
    }

    /// <summary>
    /// ValidFrom and ValidTo bound the dates for which past pay periods can be asked for.
    /// </summary>
    public class PersonHistoricalPayPeriodConfirmationsDateRange
    {
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
    }
}
