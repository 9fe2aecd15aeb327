/*
 * Lists ten icon codes numbered implicitly from 0, so default(NonEffectiveIcon) is NOTES.
 */
namespace Loop.Core.Roster.Enums
{
    public enum NonEffectiveIcon
    {
        NOTES,
        REQUESTED,
        APPROVED,
        FULLYFINALISED,
        FULLYFINALISEDPARTSUBMITTED,
        PARTFINALISEDPARTSUBMITTED,
        PARTFINALISED,
        PARTSUBMITTED,
        UNLOCKED,
        FULLYSUBMITTED
    }
}
