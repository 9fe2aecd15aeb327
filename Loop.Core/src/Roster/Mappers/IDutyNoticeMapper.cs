/*
 * Flattens a location view duty's notices into one string.
 */
using Loop.Core.Roster.Dto;

namespace Loop.Core.Roster.Mappers
{
    public interface IDutyNoticeMapper
    {
        string GetDutyNoticesAsString(LocationViewDuty duty);
    }
}
