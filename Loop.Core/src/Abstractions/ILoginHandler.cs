using System.Threading.Tasks;
using Loop.Core.Authentication;

namespace Loop.Core.Abstractions
{
    /// <summary>
    /// Handles the login flow for the app.
    /// </summary>
    public interface ILoginHandler
    {
        /// <summary>
        /// Performs login procedure and synchronizes shared settings.
        /// </summary>
        Task LoginAsync(object notification = null);

        /// <summary>
        /// Performs unconnected login procedure.
        /// </summary>
        Task LoginUnconnectedAsync();
    }
}
