/*
 * Lists the ways bank shifts may be shown; DirectBook is the default value.
 */
namespace Loop.Core.Roster.Enums
{
    public enum ViewBankShiftsBehaviour
    {
        DirectBook = 0,

        DoNotDisplay = 1,

        ViewOnly = 2,

        ExpressInterest = 3
    }
}
