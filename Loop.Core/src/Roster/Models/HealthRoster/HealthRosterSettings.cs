/*
 * Holds a customer's rostering settings as one HealthRosterSetting per named setting, and each
 * typed value is parsed from the raw text on every read. Parsing uses the invariant culture, so a
 * value such as "1.5" reads the same whatever the device language, and no typed read throws.
 */
using System;
using System.Globalization;

namespace Loop.Core.Roster.Models.HealthRoster
{
    /// <summary>
    /// The rostering settings of a customer, one entry per setting that the app reads.
    /// </summary>
    public class HealthRosterSettings
    {
        /// <summary>
        /// Each entry is null until it is set, so a typed read through an unset entry throws
        /// NullReferenceException.
        /// </summary>
        public HealthRosterSetting StandardDailyNonEffectiveHrs { get; set; }
        public HealthRosterSetting DefaultPersonNonEffectiveStartTime { get; set; }
        public HealthRosterSetting DefaultPersonNonEffectiveEndTime { get; set; }
        public HealthRosterSetting LowerEntitlementPercentThreshold { get; set; }
        public HealthRosterSetting UpperEntitlementPercentThreshold { get; set; }
        public HealthRosterSetting AdvancedDefaultStartTime { get; set; }
        public HealthRosterSetting RosterAnalyserALLowerLimitPercentageYellow { get; set; }
        public HealthRosterSetting RosterAnalyserALUpperLimitPercentageYellow { get; set; }
        public HealthRosterSetting RosterAnalyserALLowerLimitPercentageRed { get; set; }
        public HealthRosterSetting RosterAnalyserALUpperLimitPercentageRed { get; set; }
        public HealthRosterSetting AllowRequestsOverRosterDemand { get; set; }
        public HealthRosterSetting UseDefaultCallOutRateAndReason { get; set; }
        public HealthRosterSetting AllowAssignOfBankPostsInSubstantiveUnitsOntoBankShifts { get; set; }
        public HealthRosterSetting AllowAssignOfAgencyPostsInSubstantiveUnitsOntoAgencyShifts { get; set; }
        public HealthRosterSetting ViewBankShiftsNumberOfWeeksToDisplay { get; set; }
        public HealthRosterSetting BankDirectBookingsLeadTime { get; set; }
        public HealthRosterSetting AgencyDirectBookingsLeadTimeHrs { get; set; }
        public HealthRosterSetting RequiredCloudStaffOptOutFromBankOffice { get; set; }
        public HealthRosterSetting EnableLocalCloudStaffBooking { get; set; }
        public HealthRosterSetting PermanentPoolEnabled { get; set; }
        public HealthRosterSetting EOLRosteredDutiesEditableAndRemovableInWebTimesheets { get; set; }
        public HealthRosterSetting SYRIVELSpecificFeaturesEnabled { get; set; }
        public HealthRosterSetting DefaultStartDayOfWeek { get; set; }
        public HealthRosterSetting LoopPayPeriodConfirmationMessage { get; set; }
        public HealthRosterSetting EnableCallOutsAsIndividualDutyAssignment { get; set; }
        public HealthRosterSetting AllowCallOutToBeAssignedInFuture { get; set; }
    }

    /// <summary>
    /// One numbered setting. The typed values read SettingValue, or SettingTypeValue when the
    /// value is blank; text that does not parse as that type gives the type's default.
    /// </summary>
    public class HealthRosterSetting
    {
        public int Id { get; set; }
        public string SettingValue { get; set; }
        public string Description { get; set; }
        public object ExportGuid { get; set; }
        public string SettingTypeValue { get; set; }
        public int SettingType { get; set; }

        /// <summary>
        /// Both texts are trimmed, so " 15 " parses as 15. When SettingValue is blank and
        /// SettingTypeValue is "1", the bool read gives true through the integer branch.
        /// </summary>
        private string Text => string.IsNullOrWhiteSpace(SettingValue) ? SettingTypeValue?.Trim() : SettingValue.Trim();

        /// <summary>
        /// "true"/"false" in any case, or a number where anything but 0 is true.
        /// </summary>
        public bool SettingBoolValue => bool.TryParse(Text, out var value)
            ? value
            : int.TryParse(Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var number) && number != 0;

        /// <summary>
        /// NumberStyles.Integer allows only a sign and digits, so "1.5", "1,000" and an
        /// out-of-range "3000000000" all give 0.
        /// </summary>
        public int SettingIntValue =>
            int.TryParse(Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : 0;

        /// <summary>
        /// NumberStyles.Float accepts a decimal point and an exponent but no group separator, so
        /// "1e2" gives 100 and "1,000.5" gives 0.
        /// </summary>
        public double SettingDoubleValue =>
            double.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : 0;

        /// <summary>
        /// Under the invariant culture a numeric date is read month first, and a date without a
        /// time gives midnight.
        /// </summary>
        public DateTime SettingDateTimeValue =>
            DateTime.TryParse(Text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var value) ? value : default;
    }
}
