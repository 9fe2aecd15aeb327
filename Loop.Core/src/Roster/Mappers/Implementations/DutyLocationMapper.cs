/*
 * Copies location data from four source types into the shared LocationDetails model, one overload
 * per source. Each overload returns a new instance, and a null source gives one with every field
 * null. The alias below makes an unqualified LocationDetails mean the model type, so the DTO of
 * the same name must be written as Dto.LocationDetails.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.CloudStaffModels;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Models.Location;
using LocationDetails = Loop.Core.Roster.Models.Location.LocationDetails;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class DutyLocationMapper : IDutyLocationMapper
    {
        public LocationDetails MapRosterLocationDetails(RosterLocationDetailsRosterLocationDetailsV1 rosterLocationDetails)
        {
            return new LocationDetails
            {
                LocationName = rosterLocationDetails?.LocationName,
                AddressLine1 = rosterLocationDetails?.AddressLine1,
                AddressLine2 = rosterLocationDetails?.AddressLine2,
                AddressLine3 = rosterLocationDetails?.AddressLine3,
                PostCode = rosterLocationDetails?.PostCode,
                TownCity = rosterLocationDetails?.TownCity
            };
        }

        public LocationDetails MapRosterLocationDetails(Dto.LocationDetails locationDetails)
        {
            return new LocationDetails
            {
                LocationName = locationDetails?.Name,
                AddressLine1 = locationDetails?.AddressLines,
                PostCode = locationDetails?.PostCode,
                TownCity = locationDetails?.TownCity,
                Site = locationDetails?.Site,
                ContactNumber = locationDetails?.ContactNumber,
                ContactPerson = locationDetails?.ContactPerson
            };
        }

        /// <summary>
        /// No name is mapped from DutyLocation, so LocationName stays null. The employee-access
        /// overload below maps the same five address fields in the same way.
        /// </summary>
        public LocationDetails MapRosterLocationDetails(DutyLocation locationDetails)
        {
            return new LocationDetails
            {
                AddressLine1 = locationDetails?.AddressLine1,
                AddressLine2 = locationDetails?.AddressLine2,
                AddressLine3 = locationDetails?.AddressLine3,
                PostCode = locationDetails?.PostCode,
                TownCity = locationDetails?.TownCity
            };
        }

        public LocationDetails MapRosterLocationDetails(EmployeeAccessRosterLocationDto locationDetails)
        {
            return new LocationDetails
            {
                AddressLine1 = locationDetails?.AddressLine1,
                AddressLine2 = locationDetails?.AddressLine2,
                AddressLine3 = locationDetails?.AddressLine3,
                PostCode = locationDetails?.PostCode,
                TownCity = locationDetails?.TownCity
            };
        }
    }
}
