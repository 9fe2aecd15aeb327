/*
 * Contract between the availability screens and the server. It turns UI command DTOs into add,
 * edit and remove commands for temp-staff availability and unavailability. It also turns the
 * server's availability listing into a RecordedAvailability for a given Customer.
 */
using Loop.Core.Customers;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.RecordAvailability;
using System.Collections.Generic;

namespace Loop.Core.Roster.Mappers
{
    public interface IAvailabilitiesMapper
    {
        IEnumerable<AvailabilityTypeOption> MapAvailabilityTypes(AvailabilityTypeOptions availabilityTypeOptions);
        AddTempStaffAvailabilityOccurrencesDto MapAddAvailabilityCommand(AvailabilityCommandDto availabilityCommand);
        EditTempStaffAvailabilityDto MapEditAvailabilityCommand(EditAvailabilityCommandDto editAvailabilityCommand);
        EditTempStaffUnavailabilityDto MapEditUnavailabilityCommand(EditUnavailabilityCommandDto editUnavailabilityCommand);
        RemoveTempStaffAvailabilityDto MapDeleteAvailabilityCommand(DeleteAvailabilityCommandDto availabilityCommand);
        /// <summary>
        /// Removing an unavailability reuses DeleteAvailabilityCommandDto, the same input type used
        /// to remove an availability.
        /// </summary>
        RemoveTempStaffUnavailabilityDto MapDeleteUnAvailabilityCommand(DeleteAvailabilityCommandDto unAvailabilityCommand);
        RecordedAvailability MapTempStaffAvailabilities(LoopTempStaffAvailabilities responseResult, Customer customer);
        AddTempStaffUnavailabilityOccurrencesDto MapAddUnAvailability(AvailabilityCommandDto availabilityCommand);
    }
}
