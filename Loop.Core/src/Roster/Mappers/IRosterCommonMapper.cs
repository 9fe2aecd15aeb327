/*
 * Declares shared helpers. Parsers turn strings from responses into roster enums, and formatters
 * turn minutes, days, hours, costs and units into display strings.
 */
using Loop.Core.Roster.Dto.CloudStaffModels;
using Loop.Core.Roster.Enums;

namespace Loop.Core.Roster.Mappers
{
    public interface IRosterCommonMapper
    {
        DutyType GetDutyType(string dutyType);

        ShiftType GetShiftType(string shiftType);

        NonEffectiveStatus GetNonEffectiveStatus(string nonEffectiveStatus);

        NonEffectiveReasonGroup GetNonEffectiveReasonGroup(string nonEffectiveReasonGroup);

        DutyRequestStatus GetDutyRequestState(string state);

        ResourceRequirementType GetResourceRequirementType(string dutyAssignmentResourceRequirementType);

        string FormatTotalDutyCost(string totalDutyCost);

        /// <summary>
        /// Takes a nullable minute count, so callers can pass a missing duration straight through.
        /// </summary>
        string FormatTimeDuration(int? minutes);

        string FormatDayDuration(int? day);

        NonEffectivePayrollState GetNonEffectivePayrollState(string payrollState);

        /// <summary>
        /// Like FormatTimeDuration, but it also takes a person's default non-effective time as a
        /// double.
        /// </summary>
        string FormatTimeDurationWithDefaultNonEffectiveTime(int? minutes, double personNonEffectiveTime);

        string FormatDayDurationWithDefaultNonEffectiveTime(int? minutes, double personNonEffectiveTime);

        string HoursFormatted(double hours);

        string FormatNetHoursDuration(int? minutes);
        
        /// <summary>
        /// Unlike the string parsers, this takes the cloud staff Duty's nullable ShiftTypeEnum.
        /// </summary>
        ShiftType GetCloudStaffShiftType(Duty.ShiftTypeEnum? shiftType);

        string ToUnitString(decimal? units);
    }
}
