/*
 * Mobile platforms numbered from 1, so the enum's default value 0 matches neither member.
 */
namespace Loop.Core.Common.Enums
{
    public enum MobileDeviceType
    {
        Android = 1,
        Ios = 2
    }
}
