/*
 * An async analytics contract to initialise, start and end sessions, and send named events with
 * object-valued properties.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Core.Abstractions
{
    /// <summary>
    /// Product analytics sessions and events.
    /// </summary>
    public interface IAppAnalytics
    {
        Task Initialize();

        Task StartSession();

        Task EndSession();

        Task Track(string eventName, Dictionary<string, object> trackEventProperties);
    }
}
