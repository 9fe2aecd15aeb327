/*
 * Mute options for a group: weekend and weekday flags, a weekday start and end time, and an
 * integer UTC offset.
 */
using System;
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    [Preserve]
    public class MuteSettings
    {
        public bool WeekendMuted { get; set; }
        public bool WeekdaysMuted { get; set; }
        public TimeSpan WeekdayStart { get; set; }
        public TimeSpan WeekdayEnd { get; set; }
        public int UtcOffset { get; set; }
        public int GroupId { get; set; }
    }
}
