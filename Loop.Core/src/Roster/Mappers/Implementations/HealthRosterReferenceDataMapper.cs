/*
 * Converts HealthRoster reference-data DTOs and feature-toggle lists into the roster's own models
 * or booleans. The class holds no state and no method calls another, so calls can come in any
 * order. Every list method returns an empty list for null input, and the shift and org-unit
 * methods still return an object when given null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Roster.Dto.BankDuties;
using Loop.Core.Roster.Dto.HealthRoster;
using Loop.Core.Roster.Dto.HealthRoster.Grades;
using Loop.Core.Roster.Dto.HealthRoster.OrgUnits;
using Loop.Core.Roster.Dto.HealthRoster.PublicHolidays;
using Loop.Core.Roster.Dto.HealthRoster.Shifts;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Grades;
using Loop.Core.Roster.Models.HealthRoster;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class HealthRosterReferenceDataMapper : IHealthRosterReferenceDataMapper
    {
        /// <summary>
        /// A null DTO still yields a shift whose Id and Name are both null.
        /// </summary>
        public HealthRosterStandardShift MapStandardShift(HealthRosterStandardShiftDto result)
        {
            return new HealthRosterStandardShift
            {
                Id = result?.ID,
                Name = result?.ShiftName
            };
        }

        /// <summary>
        /// As with shifts, a null DTO gives an org unit with null Id and Name.
        /// </summary>
        public HealthRosterOrgUnit MapOrgUnit(HealthRosterOrgUnitDto result)
        {
            return new HealthRosterOrgUnit
            {
                Id = result?.ID,
                Name = result?.UnitName
            };
        }

        public List<PublicHoliday> MapPublicHolidays(IEnumerable<HealthRosterPublicHolidayDto> healthRosterPublicHolidays)
        {
            // Only holidays whose type is present and not obsolete pass the filter, so a null or
            // obsolete type drops the item and every mapped IsObsolete ends up false. Date,
            // StartDate and EndDate all take OnDate, so each holiday spans a single day.
            return healthRosterPublicHolidays?.Where(x => x.PublicHolidayType?.IsObsolete == false).Select(x => new PublicHoliday
            {
                Id = x != null ? x.ID.ToString() : null,
                HolidayName = x?.PublicHolidayType?.Code,
                Description = x?.PublicHolidayType?.Description,
                Date = x?.OnDate ?? default,
                StartDate = x?.OnDate ?? default,
                EndDate = x?.OnDate ?? default,
                IsObsolete = (x?.PublicHolidayType?.IsObsolete ?? false) == true
            })
                .ToList()
                ?? new List<PublicHoliday>();
        }

        public List<GradeType> MapGradeTypes(IEnumerable<HealthRosterGradeTypeDto> response)
        {
            // A null element still yields a GradeType with zero numbers, false flags, null text
            // and default dates rather than being skipped.
            return response?.Select(x => new GradeType
            {
                Id = x?.Id ?? 0,
                UsedInHppdCalculation = x?.UsedInHppdCalculation ?? false,
                SetCancelDemandOnAddEditUnavailability = x?.SetCancelDemandOnAddEditUnavailability ?? false,
                IsTraining = x?.IsTraining ?? false,
                HideInRosterAnalysis = x?.HideInRosterAnalysis ?? false,
                Code = x?.Code,
                ComplianceGracePeriod = x?.ComplianceGracePeriod ?? 0,
                CanSendDutiesToCloudStaff = x?.CanSendDutiesToCloudStaff ?? false,
                Name = x?.Name,
                Description = x?.Description,
                ExternalReference = x?.ExternalReference,
                SortOrder = x?.SortOrder ?? 0,
                ValidFrom = x?.ValidFrom.DateTime ?? default,
                ValidTo = x?.ValidTo.DateTime ?? default
            }).ToList() ?? new List<GradeType>();
        }

        public List<Grade> MapGrades(IEnumerable<HealthRosterGradeDto> response)
        {
            // A null element gives a grade with Id 0 and null names and code.
            return response?.Select(x => new Grade
            {
                Id = x?.Id ?? 0,
                LongName = x?.LongName,
                ShortName = x?.LongName,
                Code = x?.Code
            }).ToList() ?? new List<Grade>();
        }

        public IEnumerable<CancelDutyReason> MapCancelDutyReasons(CancelDutyReasonsDto cancelDutyReasons)
        {
            // IsObsolete is true only when the text is exactly "1"; "0", null or any other string
            // gives false. A null DTO or a null value collection returns an empty list.
            return cancelDutyReasons?.value?.Select(x => new CancelDutyReason
            {
                ID = x.ID,
                Name = x.Name,
                Description = x.Description,
                IsObsolete = x.IsObsolete == "1"
            }).ToList() ?? new List<CancelDutyReason>();
        }
        
        /// <summary>
        /// True when any toggle in the list has exactly this name, compared case-sensitively; no
        /// other field of the toggle is read, so the toggle's presence alone enables the feature.
        /// </summary>
        public bool MapCanEnterSicknessLeaveFeatureToggle(FeatureToggles response) =>
            response.value.FirstOrDefault(x => x.Name == "Feature_EOLCanEnterSicknessLeave") != null;

        /// <summary>
        /// Same presence-only name check, against a different toggle name.
        /// </summary>
        public bool CalloutsAsIndividualAssignments(FeatureToggles response) =>
            response.value.FirstOrDefault(x => x.Name == "Feature_CallOutsAsIndividualDutyAssignment") != null;
        
        public bool MapFeatureContractedHoursPeriodFunctionalityFeatureToggle(FeatureToggles response) =>
            response.value.FirstOrDefault(x => x.Name == "Feature_ContractedHoursPeriodFunctionality") != null;
    }
}
