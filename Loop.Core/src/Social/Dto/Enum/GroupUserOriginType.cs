/*
 * Records how a group membership arose. ManualAndHrSync is its own value 2, not a combination of
 * the other two.
 */
using System;

namespace Loop.Core.Social.Dto.Enum
{
    public enum GroupUserOriginType
    {
        Manual = 0,
        HrSync = 1,
        ManualAndHrSync = 2,
    }
}
