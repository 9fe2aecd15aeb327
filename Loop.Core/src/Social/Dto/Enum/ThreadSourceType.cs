/*
 * Marks where a message thread came from, with explicit values 0, 1, 2 and 4.
 */
using System;

namespace Loop.Core.Social.Dto.Enum
{
    public enum ThreadSourceType
    {
        Normal = 0,
        Customer = 1,
        AbuseReport = 2,
        AnonymousAbuseReport = 4
    }
}
