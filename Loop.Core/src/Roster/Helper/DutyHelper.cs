/*
 * Returns the owning unit's short name for a duty card only when the duty is detached or rostered
 * outside its home ward, otherwise an empty string.
 */
using Loop.Core.Roster.Models.Duties;

namespace Loop.Core.Roster.Helper
{
    public static class DutyHelper
    {
        public static string GetUnitNameForDutyCard(DutyModel duty)
        {
            return duty.IsDetached || duty.RosterWardDifferentFromHomeWard ? duty.OwningUnitShortName : string.Empty;
        }
    }
}
