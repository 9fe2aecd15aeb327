/*
 * Holds a bank duty's cost and rate as strings. HasDutyRate is nullable, so it has an unset state
 * beside true and false.
 */
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.Personal
{
    public class BankDutyCostModel : ObservableObject
    {
        public string TotalDutyCost { get; set; }
        public bool? HasDutyRate { get; set; }
        public string DutyRate { get; set; }
    }
}
