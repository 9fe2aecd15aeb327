/*
 * Maps reference data from the health roster service into app models: standard shifts, org units,
 * public holidays, grades, grade types and cancel duty reasons.
 */
using Loop.Core.Roster.Dto.BankDuties;
using Loop.Core.Roster.Dto.HealthRoster.Grades;
using Loop.Core.Roster.Dto.HealthRoster.OrgUnits;
using Loop.Core.Roster.Dto.HealthRoster.PublicHolidays;
using Loop.Core.Roster.Dto.HealthRoster.Shifts;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Grades;
using Loop.Core.Roster.Models.HealthRoster;
using System.Collections.Generic;

namespace Loop.Core.Roster.Mappers
{
    public interface IHealthRosterReferenceDataMapper
    {
        HealthRosterStandardShift MapStandardShift(HealthRosterStandardShiftDto result);
        HealthRosterOrgUnit MapOrgUnit(HealthRosterOrgUnitDto result);
        List<PublicHoliday> MapPublicHolidays(IEnumerable<HealthRosterPublicHolidayDto> healthRosterPublicHolidays);
        /// <summary>
        /// Grade types and grades are mapped separately; MapCloudStaffDuties in IDutyMapper takes
        /// both lists.
        /// </summary>
        List<GradeType> MapGradeTypes(IEnumerable<HealthRosterGradeTypeDto> response);
        List<Grade> MapGrades(IEnumerable<HealthRosterGradeDto> response);
        IEnumerable<CancelDutyReason> MapCancelDutyReasons(CancelDutyReasonsDto cancelDutyReasons);
        /// <summary>
        /// Each of the three FeatureToggles methods reduces the same toggles response to one bool
        /// for one feature, so callers can ask about a single feature without reading the response.
        /// </summary>
        bool MapCanEnterSicknessLeaveFeatureToggle(FeatureToggles response);
        bool CalloutsAsIndividualAssignments(FeatureToggles response);
        bool MapFeatureContractedHoursPeriodFunctionalityFeatureToggle(FeatureToggles response);
    }
}
