/*
 * Holds one pay period confirmation for a posting: identifiers, its state, its dates and the agree
 * or disagree flags.
 */
using System;

namespace Loop.Core.Roster.Models.PersonPayPeriodConfirmations
{
    public class PersonPayPeriodConfirmationContract
    {
        public string PersonPayPeriodConfirmationID { get; set; }

        public string PostingTitle { get; set; }

        public int PostingId { get; set; }

        public string ConfirmationState { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public string WorkContractName { get; set; }

        /// <summary>
        /// Agreement and disagreement are two independent flags, each set on its own.
        /// </summary>
        public bool IsDisagreed { get; set; }

        public bool IsAgreed { get; set; }

        /// <summary>
        /// A stored string, not computed from StartDate and EndDate, so it must be filled
        /// separately.
        /// </summary>
        public string StartEndDatePeriod { get; set; }
    }
}
