/*
 * Anything with settable start and end times held as TimeSpan values.
 */
using System;

namespace Loop.Core.Common
{
    public interface ITimeSpanObject
    {
        TimeSpan StartTime { get; set; }
        TimeSpan EndTime { get; set; }
    }
}
