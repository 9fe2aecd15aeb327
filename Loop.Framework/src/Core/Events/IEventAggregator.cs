namespace Loop.Framework.Core.Events
{
    /// <summary>
    /// Hands out one shared instance of each event type, so publishers and subscribers meet.
    /// </summary>
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : new();
    }
}
