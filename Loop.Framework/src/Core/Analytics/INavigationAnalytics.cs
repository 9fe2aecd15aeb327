using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Framework.Core.Analytics
{
    /// <summary>
    /// Receives an event for every navigation of the page navigation service, and named events
    /// raised through it.
    /// </summary>
    public interface INavigationAnalytics
    {
        void TrackNavigationEvent(string from, string to, string milliseconds, string exceptionMessage);

        Task TrackAlsatoEvent(string name, Dictionary<string, object> values = null);
    }
}
