/*
 * Time units ordered from smallest to largest, implicitly numbered 0 through 5.
 */
namespace Loop.Core.Utilities
{
    public enum TimeUnit
    {
        Milliseconds,
        Seconds,
        Minutes,
        Hours,
        Days,
        Weeks
    }
}
