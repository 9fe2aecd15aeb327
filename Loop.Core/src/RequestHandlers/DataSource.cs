/*
 * Origin of data: a remote service, local storage, or unknown.
 */
namespace Loop.Core.RequestHandlers
{
    public enum DataSource
    {
        Remote,
        Local,
        Unknown
    }
}
