/*
 * Turns raw roster strings and numbers into enum values and into localized display text. The
 * parsing methods map an empty or unrecognized input to a fallback member, though several of them
 * throw on names they do not know. The time formatters all end in HoursMinutesFormatted, which
 * adds the translated hour abbreviation. The day formatters check the injected localization
 * service's culture to decide whether translated words keep their case or are lowercased. The only
 * state is that service and two constants.
 */
using System;
using Loop.Core.Abstractions;
using static Loop.Core.Roster.Dto.CloudStaffModels.Duty;
using Loop.Core.Roster.Enums;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class RosterCommonMapper : IRosterCommonMapper
    {
        /// <summary>
        /// Compared against CultureInfo.Name exactly, so only this culture keeps translated day
        /// words as returned; every other culture, including other German ones, gets them
        /// lowercased.
        /// </summary>
        private const string GermanGermanyCultureName = "de-DE";
        /// <summary>
        /// ToUnitString shows this text in place of a number when units is null.
        /// </summary>
        private const string UnitsDefaultValue = "0.00000";
        /// <summary>
        /// Supplies both the culture name and every translated word these formatters emit.
        /// </summary>
        private readonly ILocalizationService _localizationService;

        // ReSharper disable once SuggestBaseTypeForParameter
        public RosterCommonMapper(ILocalizationService localizationService)
        {
            _localizationService = localizationService;
        }

        public DutyType GetDutyType(string dutyType)
        {
            // Enum.Parse is case-sensitive here and throws ArgumentException for a name not in the
            // enum, including whitespace-only input; a numeric string such as "5" is accepted as
            // that underlying value.
            return string.IsNullOrEmpty(dutyType) ? DutyType.Unknown : (DutyType)Enum.Parse(typeof(DutyType), dutyType);
        }

        public ShiftType GetShiftType(string shiftType)
        {
            // Unlike the Enum.Parse mappers, TryParse never throws, so null, empty and unknown
            // names all fall back to Unknown.
            var isValidEnumValue = Enum.TryParse(shiftType, out ShiftType randomType);
            return isValidEnumValue ? randomType : ShiftType.Unknown;
        }

        public NonEffectiveStatus GetNonEffectiveStatus(string nonEffectiveStatus)
        {
            // Same rule as GetDutyType: empty gives None, while an unknown name throws rather than
            // falling back.
            return string.IsNullOrEmpty(nonEffectiveStatus)
                ? NonEffectiveStatus.None
                : (NonEffectiveStatus)Enum.Parse(typeof(NonEffectiveStatus), nonEffectiveStatus);
        }

        public NonEffectiveReasonGroup GetNonEffectiveReasonGroup(string nonEffectiveReasonGroup)
        {
            return string.IsNullOrEmpty(nonEffectiveReasonGroup)
                ? NonEffectiveReasonGroup.None
                : (NonEffectiveReasonGroup)Enum.Parse(typeof(NonEffectiveReasonGroup), nonEffectiveReasonGroup);
        }

        public DutyRequestStatus GetDutyRequestState(string state)
        {
            return string.IsNullOrEmpty(state)
                ? DutyRequestStatus.None
                : (DutyRequestStatus)Enum.Parse(typeof(DutyRequestStatus), state);
        }

        public ResourceRequirementType GetResourceRequirementType(string dutyAssignmentResourceRequirementType)
        {
            return string.IsNullOrEmpty(dutyAssignmentResourceRequirementType)
                ? ResourceRequirementType.Unspecified
                : (ResourceRequirementType)Enum.Parse(
                    typeof(ResourceRequirementType), dutyAssignmentResourceRequirementType);
        }

        public string FormatTotalDutyCost(string totalDutyCost)
        {
            // Parsing uses the current thread culture, not the localization service's culture;
            // null or unparsable text returns null.
            var isValidNumber = double.TryParse(totalDutyCost, out var numericDutyCost);
            if (!isValidNumber)
            {
                return null;
            }

            // "0.##" keeps at most two decimals and drops trailing zeros, so "7.00" becomes "7"
            // and "12.5" stays "12.5".
            return numericDutyCost.ToString("0.##");
        }

        public string FormatTimeDuration(int? minutes)
        {
            if (!minutes.HasValue || minutes <= 0)
            {
                return HoursMinutesFormatted(0, 0);
            }

            // Whole hours come from subtracting the remainder: 135 gives (135 - 15) / 60 = 2 hours
            // with 15 minutes left. Null, zero and negative input all give "0m".
            var hours = (minutes.Value - minutes.Value % 60) / 60;
            return HoursMinutesFormatted(hours, minutes.Value - (hours * 60));
        }

        /// <summary>
        /// Differs from FormatTimeDuration only in returning an empty string, not "0m", for null or
        /// non-positive minutes.
        /// </summary>
        public string FormatTimeDurationWithDefaultNonEffectiveTime(int? minutes, double personNonEffectiveMinutes)
        {
            if (!minutes.HasValue || minutes <= 0)
            {
                return string.Empty;
            }

            // Splits minutes into whole hours and the remaining minutes.
            var hours = (minutes.Value - minutes.Value % 60) / 60;
            return HoursMinutesFormatted(hours, minutes.Value - (hours * 60));
        }

        public string FormatDayDuration(int? days)
        {
            if (!days.HasValue || days <= 0)
            {
                // Null, zero and negative counts all use the plural word; if Translate returns
                // null, the null-conditional ToLower and string concatenation leave just "0 ".
                return _localizationService.CultureInfo.Name == GermanGermanyCultureName
                    ? "0 " + _localizationService.Translate("Days")
                    : "0 " + _localizationService.Translate("Days")?.ToLower();
            }

            // Only a count of exactly 1 takes the singular word.
            return _localizationService.CultureInfo.Name == GermanGermanyCultureName
                ? days.Value == 1
                    ? $"{days} {_localizationService.Translate("Day")}"
                    : $"{days} {_localizationService.Translate("Days")}"
                : days.Value == 1
                    ? $"{days} {_localizationService.Translate("Day")?.ToLower()}"
                    : $"{days} {_localizationService.Translate("Days")?.ToLower()}";
        }

        public string FormatDayDurationWithDefaultNonEffectiveTime(int? minutes, double personNonEffectiveMinutes)
        {
            // A non-positive minutes-per-day value returns zero days here, so the division below
            // never divides by zero or a negative.
            if (!minutes.HasValue || personNonEffectiveMinutes <= 0)
            {
                return _localizationService.CultureInfo.Name == GermanGermanyCultureName
                    ? "0 " + _localizationService.Translate("Days")
                    : "0 " + _localizationService.Translate("Days")?.ToLower();
            }

            // An int? divided by a double gives a fractional day count; for example, 570 / 456 =
            // 1.25 days.
            var totalDiscountedDuties = minutes / personNonEffectiveMinutes;
            // The singular word is chosen on the value rounded to two decimals, so a ratio that
            // rounds to 1 reads as one day.
            if (Math.Round((decimal)totalDiscountedDuties.Value, 2) == 1)
            {
                return _localizationService.CultureInfo.Name == GermanGermanyCultureName
                    ? $"{Math.Round((decimal)(minutes / personNonEffectiveMinutes).Value, 2)} {_localizationService.Translate("Day")}"
                    : $"{Math.Round((decimal)(minutes / personNonEffectiveMinutes).Value, 2)} {_localizationService.Translate("Day")?.ToLower()}";
            }

            return _localizationService.CultureInfo.Name == GermanGermanyCultureName
                ? $"{Math.Round((decimal)(minutes / personNonEffectiveMinutes).Value, 2)} {_localizationService.Translate("Days")}"
                : $"{Math.Round((decimal)(minutes / personNonEffectiveMinutes).Value, 2)} {_localizationService.Translate("Days")?.ToLower()}";
        }

        public NonEffectivePayrollState GetNonEffectivePayrollState(string payrollState)
        {
            // Null, empty and whitespace-only input are all Undetermined.
            if (string.IsNullOrWhiteSpace(payrollState))
            {
                return NonEffectivePayrollState.Undetermined;
            }

            // Each branch compares the input, case-sensitively, with the name of the member whose
            // underlying value is 1 through 7. Any other text, including the name of a member with
            // another value, falls through to Undetermined.
            if (payrollState == Enum.GetName(typeof(NonEffectivePayrollState), 1))
            {
                return NonEffectivePayrollState.FullyUnfinalised;
            }

            if (payrollState == Enum.GetName(typeof(NonEffectivePayrollState), 2))
            {
                return NonEffectivePayrollState.PartFinalised;
            }

            if (payrollState == Enum.GetName(typeof(NonEffectivePayrollState), 3))
            {
                return NonEffectivePayrollState.FullyFinalised;
            }

            if (payrollState == Enum.GetName(typeof(NonEffectivePayrollState), 4))
            {
                return NonEffectivePayrollState.PartFinalisedPartSubmitted;
            }

            if (payrollState == Enum.GetName(typeof(NonEffectivePayrollState), 5))
            {
                return NonEffectivePayrollState.FullyFinalisedPartSubmitted;
            }

            if (payrollState == Enum.GetName(typeof(NonEffectivePayrollState), 6))
            {
                return NonEffectivePayrollState.FullySubmitted;
            }

            if (payrollState == Enum.GetName(typeof(NonEffectivePayrollState), 7))
            {
                return NonEffectivePayrollState.Unlocked;
            }

            return NonEffectivePayrollState.Undetermined;
        }

        public string HoursFormatted(double hours)
        {
            // Truncation goes toward zero. 2.75 gives 2 hours, and (2.75 - 2) * 60 gives 45
            // minutes; the cast drops fractional minutes. If the truncated text does not parse as
            // an int, hours stay 0.
            int.TryParse(Math.Truncate(hours).ToString(), out var parsedHours);
            int minutes = (int)((hours - parsedHours) * 60);
            return HoursMinutesFormatted(parsedHours, minutes);
        }

        public string HoursMinutesFormatted(int hours, int minutes) //Input ex: 9 hours and 15 minutes.
        {
            // Zero or negative hours show minutes alone, even "0m". Hours with zero or negative
            // minutes omit the minutes part: (9, 0) yields 9 followed by the abbreviation.
            return hours <= 0
                ? $"{minutes}m"
                : minutes <= 0
                ? $"{hours}{_localizationService.Translate("HoursAbbreviation")}"
                : $"{hours}{_localizationService.Translate("HoursAbbreviation")} {minutes}m";
        }

        public ShiftType GetCloudStaffShiftType(ShiftTypeEnum? shiftType)
        {
            // Null and any value not listed below, outside NUMBER_0 to NUMBER_14, map to Unknown.
            if (shiftType == null)
            {
                return ShiftType.Unknown;
            }

            switch (shiftType)
            {
                case ShiftTypeEnum.NUMBER_0:
                    return ShiftType.Day;
                case ShiftTypeEnum.NUMBER_1:
                    return ShiftType.Combined;
                case ShiftTypeEnum.NUMBER_2:
                    return ShiftType.Night;
                case ShiftTypeEnum.NUMBER_3:
                    return ShiftType.OnCall;
                case ShiftTypeEnum.NUMBER_4:
                    return ShiftType.SleepIn;
                case ShiftTypeEnum.NUMBER_5:
                    return ShiftType.StandBy;
                case ShiftTypeEnum.NUMBER_6:
                    return ShiftType.Rest;
                case ShiftTypeEnum.NUMBER_7:
                    return ShiftType.None;
                case ShiftTypeEnum.NUMBER_8:
                    return ShiftType.ADO;
                case ShiftTypeEnum.NUMBER_9:
                    return ShiftType.Evening;
                case ShiftTypeEnum.NUMBER_10:
                    return ShiftType.Other;
                case ShiftTypeEnum.NUMBER_11:
                    return ShiftType.PrivatePractice;
                case ShiftTypeEnum.NUMBER_12:
                    return ShiftType.CallOut;
                case ShiftTypeEnum.NUMBER_13:
                    return ShiftType.Emergency;
                case ShiftTypeEnum.NUMBER_14:
                    return ShiftType.Multipart;
                default:
                    return ShiftType.Unknown;
            }
        }

        public string FormatNetHoursDuration(int? minutes)
        { 
            if (!minutes.HasValue)
            {
                return HoursMinutesFormatted(0, 0);
            }

            // Unlike FormatTimeDuration, negative durations are shown by their magnitude, so -90
            // becomes 1 hour 30m with no sign.
            if (minutes.GetValueOrDefault(0) <= 0)
            {
                minutes = Math.Abs(minutes.Value);
            }

            var hours = (minutes.Value - minutes.Value % 60) / 60;
            return HoursMinutesFormatted(hours, minutes.Value - (hours * 60));
        }

        public string ToUnitString(decimal? units)
        {
            // A non-null decimal prints with its own scale and the current culture's separator, so
            // 2.50m shows as "2.50" followed by the translated unit word.
            return units == null ? $"{UnitsDefaultValue} {_localizationService.Translate("Unit/s")}" : $"{units.Value} {_localizationService.Translate("Unit/s")}";
        }
    }
}
