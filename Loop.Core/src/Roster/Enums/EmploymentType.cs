/*
 * Employment kinds matching the SolveZoODataEnums numbers; value 3 has no member.
 */
using System.Xml.Serialization;

namespace Loop.Core.Roster.Enums
{
    public enum EmploymentType
    {
        None = 0,
        Bank = 1,
        Agency = 2,
        Normal = 4
    }
}
