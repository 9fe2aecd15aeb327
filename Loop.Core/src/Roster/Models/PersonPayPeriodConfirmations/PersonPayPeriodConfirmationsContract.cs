/*
 * Wraps a list of pay period confirmations as one object; the list may be null.
 */
using System.Collections.Generic;

namespace Loop.Core.Roster.Models.PersonPayPeriodConfirmations
{
    public class PersonPayPeriodConfirmationsContract
    {
        public List<PersonPayPeriodConfirmationContract> PersonPayPeriodConfirmations { get; set; }
    }

}
