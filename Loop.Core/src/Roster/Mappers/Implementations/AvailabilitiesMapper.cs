/*
 * Translates availability and unavailability data between the roster's command DTOs and the
 * temp-staff service DTOs. The add, edit and delete mappings copy fields one to one.
 * MapTempStaffAvailabilities builds date-time values from separate date and time fields and labels
 * each entry through the injected localization service. MapAvailabilityTypes returns the service's
 * availability type options, followed by two fixed whole-day choices, Custom and Unavailable.
 * Nothing is kept between calls except the localization service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.RecordAvailability;

namespace Loop.Core.Roster.Mappers.Implementations 
{
    public class AvailabilitiesMapper : IAvailabilitiesMapper
    {
        /// <summary>
        /// Used for every user-facing label produced here: the entry titles, the fallback Custom
        /// name and the Custom type option's name.
        /// </summary>
        private readonly ILocalizationService _localizationService;

        public AvailabilitiesMapper(ILocalizationService localizationService)
        {
            _localizationService = localizationService;
        }
        /// <summary>
        /// Copies the command field for field, including the default-availability id and ValidDate,
        /// which the unavailability add mapping leaves out.
        /// </summary>
        public AddTempStaffAvailabilityOccurrencesDto MapAddAvailabilityCommand(AvailabilityCommandDto availabilityCommand)
        {
            return new AddTempStaffAvailabilityOccurrencesDto
            {
                Comments = availabilityCommand.Comments,
                End = availabilityCommand.End,
                PersonID = availabilityCommand.PersonID,
                TempStaffDefaultAvailabilityID = availabilityCommand.TempStaffDefaultAvailabilityID,
                NoOfOccurrences = availabilityCommand.NoOfOccurrences,
                Start = availabilityCommand.Start,
                ValidDate = availabilityCommand.ValidDate
            };
        }

        /// <summary>
        /// Maps the command's ID to Id. Unlike the add mapping, NoOfOccurrences and ValidDate are
        /// not carried over.
        /// </summary>
        public EditTempStaffAvailabilityDto MapEditAvailabilityCommand(EditAvailabilityCommandDto editAvailabilityCommand)
        {
            return new EditTempStaffAvailabilityDto()
            {
                Id = editAvailabilityCommand.ID,
                PersonID = editAvailabilityCommand.PersonID,
                TempStaffDefaultAvailabilityID = editAvailabilityCommand.TempStaffDefaultAvailabilityID,
                Start = editAvailabilityCommand.Start,
                End = editAvailabilityCommand.End,
                Comments = editAvailabilityCommand.Comments
            };
        }

        public EditTempStaffUnavailabilityDto MapEditUnavailabilityCommand(EditUnavailabilityCommandDto editUnavailabilityCommand)
        {
            return new EditTempStaffUnavailabilityDto()
            {
                Id = editUnavailabilityCommand.ID,
                PersonID = editUnavailabilityCommand.PersonID,
                StartDateTime = editUnavailabilityCommand.StartDateTime,
                EndDateTime = editUnavailabilityCommand.EndDateTime,
                Comments = editUnavailabilityCommand.Comments
            };
        }

        public RemoveTempStaffAvailabilityDto MapDeleteAvailabilityCommand(DeleteAvailabilityCommandDto availabilityCommand)
        {
            return new RemoveTempStaffAvailabilityDto
            {
                Id = availabilityCommand.Id
            };
        }
        
        /// <summary>
        /// Takes the same DeleteAvailabilityCommandDto type as MapDeleteAvailabilityCommand; only
        /// the type of DTO returned differs.
        /// </summary>
        public RemoveTempStaffUnavailabilityDto MapDeleteUnAvailabilityCommand(DeleteAvailabilityCommandDto unAvailabilityCommand)
        {
            return new RemoveTempStaffUnavailabilityDto
            {
                Id = unAvailabilityCommand.Id
            };
        }

        /// <summary>
        /// Combines the service's availability and unavailability details into one
        /// RecordedAvailability. Both lists are built eagerly with ToList, so Translate runs once
        /// per entry during this call.
        /// </summary>
        public RecordedAvailability MapTempStaffAvailabilities(LoopTempStaffAvailabilities responseResult, Customer customer)
        {
            // Each entry's id is the linked TempStaffAvailability's Id when present, otherwise
            // TempStaffAvailabilityId as a string. EndDate and StartTime take StartDate's calendar
            // day and add the time of day from EndTime or StartTime. For example, a StartDate at
            // midnight with StartTime 09:00 and EndTime 17:30 gives 09:00 to 17:30 that day.
            // StartDate adds the time of day to the untruncated StartDate, so it equals StartTime
            // only when StartDate has no time part. A missing Type becomes Custom, and a missing
            // Title becomes the translated Custom label.
            var availability = responseResult.LoopTempStaffAvailabilityDetails.Select(item => new AvailabilityForPerson
            {
                Id = item.TempStaffAvailability?.Id ?? item.TempStaffAvailabilityId.ToString(),
                EndDate = Convert.ToDateTime(item.LoopTempStaffAvailabilityDetail.StartDate)
                    .Date + Convert.ToDateTime(item.LoopTempStaffAvailabilityDetail.EndTime)
                    .TimeOfDay,
                CanBeRemoved = item.LoopTempStaffAvailabilityDetail.CanBeRemoved.GetValueOrDefault(),
                Notes = item.LoopTempStaffAvailabilityDetail.Notes,
                StartDate = Convert.ToDateTime(item.LoopTempStaffAvailabilityDetail.StartDate)
                    + Convert.ToDateTime(item.LoopTempStaffAvailabilityDetail.StartTime)
                    .TimeOfDay,
                StartTime = Convert.ToDateTime(item.LoopTempStaffAvailabilityDetail.StartDate)
                    .Date + Convert.ToDateTime(item.LoopTempStaffAvailabilityDetail.StartTime)
                    .TimeOfDay,
                Title = _localizationService.Translate("Available"),
                Type = item.LoopTempStaffAvailabilityDetail.Type ?? AvailabilityType.Custom.ToString(),
                Name = item.LoopTempStaffAvailabilityDetail.Title ?? _localizationService.Translate("Custom")
            }).ToList();

            // Unavailability entries use the same detail shape. Here EndDate and StartTime are the
            // full converted EndTime and StartTime values, not re-anchored to StartDate's day.
            // Every entry is typed Unavailable and gets no Name.
            var unAvailability = responseResult.LoopTempStaffUnavailabilityDetails.Select(item => new UnAvailabilityForPerson
            {
                Id = item.TempStaffUnavailability?.Id ?? item.TempStaffUnavailabilityId.ToString(),
                EndDate = Convert.ToDateTime(item.LoopTempStaffAvailabilityDetail.EndTime),
                CanBeRemoved = item.LoopTempStaffAvailabilityDetail.CanBeRemoved.GetValueOrDefault(),
                Notes = item.LoopTempStaffAvailabilityDetail.Notes,
                StartDate = Convert.ToDateTime(item.LoopTempStaffAvailabilityDetail.StartDate)
                    + Convert.ToDateTime(item.LoopTempStaffAvailabilityDetail.StartTime)
                    .TimeOfDay,
                StartTime = Convert.ToDateTime(item.LoopTempStaffAvailabilityDetail.StartTime),
                Title = _localizationService.Translate("NotAvailable"),
                Type = AvailabilityType.Unavailable.ToString()
            }).ToList();

            return new RecordedAvailability
            {
                AvailabilityForPerson = availability,
                UnAvailabilityForPerson = unAvailability
            };
        }

        /// <summary>
        /// Copies only the fields an unavailability occurrence uses, renaming Start and End to
        /// StartDateTime and EndDateTime.
        /// </summary>
        public AddTempStaffUnavailabilityOccurrencesDto MapAddUnAvailability(AvailabilityCommandDto availabilityCommand)
        {
            return new AddTempStaffUnavailabilityOccurrencesDto
            {
                Comments = availabilityCommand.Comments,
                EndDateTime = availabilityCommand.End,
                PersonID = availabilityCommand.PersonID,
                NoOfOccurrences = availabilityCommand.NoOfOccurrences,
                StartDateTime = availabilityCommand.Start
            };
        }

        public IEnumerable<AvailabilityTypeOption> MapAvailabilityTypes(AvailabilityTypeOptions availabilityTypeOptions)
        {
            // A null options object yields an empty list, and the two fixed options below are
            // still appended, so the result holds at least two entries.
            var availabilities = availabilityTypeOptions?.value
                .Select(x => new AvailabilityTypeOption
                {
                    Id = x.Id,
                    Name = x.Name,
                    Type = x.Type,
                    Start = x.Start,
                    End = x.End,
                    IsSelected = x.IsSelected
                }).ToList() ?? new List<AvailabilityTypeOption>();

            // Custom spans the whole day, 00:00 to 23:59, has no Id, and always comes after the
            // service-provided options.
            availabilities.Add(new AvailabilityTypeOption
            {
                Name = _localizationService.Translate("Custom"),
                Type = AvailabilityType.Custom.ToString(),
                IsSelected = false,
                Start = new TimeSpan(0, 0, 0, 0),
                End = new TimeSpan(0, 23, 59, 0)
            });
            
            // The Unavailable option gets no Name, unlike Custom, and is always the last entry.
            availabilities.Add(new AvailabilityTypeOption
            {
                Type = AvailabilityType.Unavailable.ToString(),
                IsSelected = false,
                Start = new TimeSpan(0, 0, 0, 0),
                End = new TimeSpan(0, 23, 59, 0)
            });
            
            return availabilities;
        }
    }
}
