/*
 * A tracking contract that mixes both styles: most calls return void, while EnableAsync and
 * TrackAlsatoEvent return tasks. Each outcome event takes a success or completed flag with an
 * optional message.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Core.Abstractions
{
    /// <summary>
    /// Records app events: sign-in and sign-out outcomes, HTTP requests and free-form events.
    /// </summary>
    public interface IAppEventAnalytics
    {
        Task EnableAsync();

        void TrackEvent(string name, Dictionary<string, string> values = null);

        /// <summary>
        /// Unlike TrackEvent, its values are objects rather than strings.
        /// </summary>
        Task TrackAlsatoEvent(string name, Dictionary<string, object> values = null);

        void TrackHttpRequestEvent(string description);

        void TrackAppStartEvent(bool success, string message = null);

        void TrackLoginEvent(bool success, string message = null);

        void TrackLogoutNavigateEvent(bool success, string message = null);

        void TrackLogoutEvent(bool completed, string message = null);

        void TrackForceLogoutEvent(bool completed, string message = null);
    }
}
