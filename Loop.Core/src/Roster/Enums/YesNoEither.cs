/*
 * A three-way choice serialized by name. It has no zero member, so the default value has no name.
 */
using System.Runtime.Serialization;

namespace Loop.Core.Roster.Enums
{
    public enum YesNoEither
    {
        [EnumMember(Value = "Yes")]
        Yes = 1,
        [EnumMember(Value = "No")]
        No = 2,
        [EnumMember(Value = "Either")]
        Either = 3
    }
}
