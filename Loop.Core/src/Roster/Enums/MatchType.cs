/*
 * Lists five match modes, each tagged with an EnumMember value for serializers that read that
 * attribute.
 */
using System.Runtime.Serialization;

namespace Loop.Core.Roster.Enums
{
    public enum MatchType
    {
        /// <summary>
        /// Each Value repeats its member name, so serializers that honour EnumMember write this
        /// text instead of the integer. Reordering the members then leaves the serialized form
        /// unchanged even though their numbers change.
        /// </summary>
        [EnumMember(Value = "EqualTo")]
        EqualTo,
        [EnumMember(Value = "NotEqualTo")]
        NotEqualTo,
        [EnumMember(Value = "Contains")]
        Contains,
        [EnumMember(Value = "StartsWith")]
        StartsWith,
        [EnumMember(Value = "EndsWith")]
        EndsWith
    }
}
