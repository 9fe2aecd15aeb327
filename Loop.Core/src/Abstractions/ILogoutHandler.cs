using System.Threading.Tasks;
using Loop.Core.Authentication;

namespace Loop.Core.Abstractions
{
    /// <summary>
    /// Handles both a normal logout and a forced one.
    /// </summary>
    public interface ILogoutHandler
    {
        /// <summary>
        /// Performs logout procedure.
        /// </summary>
        Task LogoutAsync();

        /// <summary>
        /// Performs logout procedure without necessity to talk to authentication server.
        /// </summary>
        Task ForceLogoutAsync();
    }
}
