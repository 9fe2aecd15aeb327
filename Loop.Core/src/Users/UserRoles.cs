/*
 * User roles with explicit values 0 to 3, fixed regardless of declaration order.
 */
namespace Loop.Core.Users
{
    public enum UserRoles
    {
        User = 0,
        Admin = 1,
        AbuseReportTeam = 2,
        PremiumAdmin = 3,
    }
}
