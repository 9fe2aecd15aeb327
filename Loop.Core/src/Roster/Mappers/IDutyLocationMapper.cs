/*
 * Four overloads bring location payloads from roster, general, cloud staff and employee access
 * sources into one Models.Location.LocationDetails type. The alias keeps that type distinct from
 * Dto.LocationDetails, which the second overload accepts.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.CloudStaffModels;
using Loop.Core.Roster.Dto.EmployeeAccess;
using LocationDetails = Loop.Core.Roster.Models.Location.LocationDetails;

namespace Loop.Core.Roster.Mappers
{
    public interface IDutyLocationMapper
    {
        LocationDetails MapRosterLocationDetails(RosterLocationDetailsRosterLocationDetailsV1 rosterLocationDetails);
        LocationDetails MapRosterLocationDetails(Dto.LocationDetails locationDetails);
        LocationDetails MapRosterLocationDetails(DutyLocation locationDetails);
        LocationDetails MapRosterLocationDetails(EmployeeAccessRosterLocationDto locationDetails);
    }
}
