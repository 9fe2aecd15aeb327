/*
 * Authentication actions numbered 0 to 4, with Identify pinned at 10 so values 5 to 9 stay unused.
 */
namespace Loop.Core.Authentication
{
    public enum AuthenticationAction
    {
        None,
        SignUp,
        Login,
        Logout,
        ForcedLogout,
        Identify = 10 //Custom action
    }
}
