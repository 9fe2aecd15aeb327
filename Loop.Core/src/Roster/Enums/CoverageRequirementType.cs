/*
 * Declares three enums for pattern categories, requirement types and resource requirement types.
 * Each is numbered implicitly from 0 in declaration order, so inserting or reordering members
 * changes the integer behind every later member.
 */
namespace Loop.Core.Roster.Enums
{
    public enum PatternCategory
    {
        Personal,
        Global,
        Rotational,
        JobPlan,
        ActivityPlan
    }

    public enum RequirementType
    {
        Normal,
        Primary,
        Support,
        Pattern,
        WebTimesheet,
        AdditionalFromRequest,
        CallOutRequirementType
    }

    public enum ResourceRequirementType
    {
        TimesheetsOnly,
        DutyRequirementsOnly,
        Unspecified,
        RestOnly,
        PatternDutiesOnly,
        UnachievablePatternDutiesOnly,
        ActivityBasedDutiesOnly,
        Standby,
        AdHocActivity,
        AdHocStandby,
        CallOut,
    }
}
