/*
 * A profile search result that adds a read-only count of mutual connections.
 */
namespace Loop.Core.Common.Search
{
    public interface IGlobalSearchProfileItem : IGlobalSearchItem
    {
        int MutualConnections { get; }
    }
}
