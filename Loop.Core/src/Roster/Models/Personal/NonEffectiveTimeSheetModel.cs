/*
 * Holds one timesheet entry: a posting identifier, a whole-number contracted time, and the date it
 * applies to.
 */
using Loop.Framework.Core.Mvvm;
using System;

namespace Loop.Core.Roster.Models.Personal
{
    public class NonEffectiveTimeSheetModel : ObservableObject
    {
        public string PostingId { get; set; }

        public int ContractedTime { get; set; }

        public DateTime ValidDate { get; set; }
    }
}
