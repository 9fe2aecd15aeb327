/*
 * Four bases for a leave entitlement, numbered from zero as declared.
 */
namespace Loop.Core.Roster.Models.Leave
{
    public enum LeaveEntitlementBasis
    {
        AnnualRate,
        FixedAmount,
        EarnedBalance,
        Allocated,
    }
}
