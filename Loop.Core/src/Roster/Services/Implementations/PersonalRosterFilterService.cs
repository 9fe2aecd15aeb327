/*
 * Maps a PersonalRosterFilter of eight boolean flags to and from separate entries in the settings
 * service, each entry named by its own key and grouped under one shared key. GetFilterSettings
 * builds a new filter by reading every flag with its default. SaveFilterSettings writes every flag
 * back. ClearFilterSettings hands only the shared key to ClearAll. The read and write methods use
 * the same key constants, so a flag is saved and read under the same name.
 */
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.Personal;

namespace Loop.Core.Roster.Services.Implementations
{
    public class PersonalRosterFilterService : IPersonalRosterFilterService
    {
        private readonly ISettingsService _settingsService;

        /// <summary>
        /// Get, Set and ClearAll all receive this value. It must stay the same in all three methods
        /// for them to address the same group of entries.
        /// </summary>
        private const string PersonalRosterFilterSettingsSharedKey = "personal_roster_filter_settings";
        /// <summary>
        /// Each key is used once in GetFilterSettings and once in SaveFilterSettings. Adding a flag
        /// needs a key, a default, and a line in both methods.
        /// </summary>
        private const string ShowBookedDutiesAndUnAvailabilitiesKey = "show_booked_duties_and_unavailabilities";
        private const string ShowAvailabilitiesExcludingBankKey = "show_availabilities_excluding_bank";
        private const string ShowCancelledDutiesKey = "show_cancelled_duties";
        private const string ShowStaffLeavePercentageKey = "show_staff_leave_percentage";
        private const string ShowDeclinedDutyRequestsKey = "show_declined_duty_requests";
        private const string ShowWeekNumbersKey = "show_week_numbers";
        private const string ShowAvailableBankDutiesKey = "show_available_bank_duties";
        private const string ShowActivityNameKey = "show_activity_name";

        /// <summary>
        /// These defaults are passed to Get as its second argument. Four flags are on (booked
        /// duties and unavailabilities, availabilities excluding bank, week numbers, activity name)
        /// and four are off (cancelled duties, staff leave percentage, declined duty requests,
        /// available bank duties).
        /// </summary>
        private const bool ShowBookedDutiesAndUnAvailabilitiesDefault = true;
        private const bool ShowAvailabilitiesExcludingBankDefault = true;
        private const bool ShowCancelledDutiesDefault = false;
        private const bool ShowStaffLeavePercentageDefault = false;
        private const bool ShowDeclinedDutyRequestsDefault = false;
        private const bool ShowWeekNumbersDefault = true;
        private const bool ShowAvailableBankDutiesDefault = false;
        private const bool ShowActivityNameDefault = true;

        public PersonalRosterFilterService(ISettingsService settingsService)
        {
            _settingsService = settingsService;
        }

        /// <summary>
        /// Makes eight separate Get calls, one per flag, rather than reading a single stored
        /// object. Each call returns a fresh PersonalRosterFilter.
        /// </summary>
        public PersonalRosterFilter GetFilterSettings() => new PersonalRosterFilter
        {
            ShowBookedDutiesAndUnAvailabilities = _settingsService.Get(ShowBookedDutiesAndUnAvailabilitiesKey, ShowBookedDutiesAndUnAvailabilitiesDefault, PersonalRosterFilterSettingsSharedKey),
            ShowAvailabilitiesExcludingBank = _settingsService.Get(ShowAvailabilitiesExcludingBankKey, ShowAvailabilitiesExcludingBankDefault, PersonalRosterFilterSettingsSharedKey),
            ShowCancelledDuties = _settingsService.Get(ShowCancelledDutiesKey, ShowCancelledDutiesDefault, PersonalRosterFilterSettingsSharedKey),
            ShowStaffLeavePercentage = _settingsService.Get(ShowStaffLeavePercentageKey, ShowStaffLeavePercentageDefault, PersonalRosterFilterSettingsSharedKey),
            ShowDeclinedDutyRequests = _settingsService.Get(ShowDeclinedDutyRequestsKey, ShowDeclinedDutyRequestsDefault, PersonalRosterFilterSettingsSharedKey),
            ShowWeekNumbers = _settingsService.Get(ShowWeekNumbersKey, ShowWeekNumbersDefault, PersonalRosterFilterSettingsSharedKey),
            ShowAvailableBankDuties = _settingsService.Get(ShowAvailableBankDutiesKey, ShowAvailableBankDutiesDefault, PersonalRosterFilterSettingsSharedKey),
            ShowActivityName = _settingsService.Get(ShowActivityNameKey, ShowActivityNameDefault, PersonalRosterFilterSettingsSharedKey)
        };

        /// <summary>
        /// Writes all eight flags, so even unchanged values overwrite their entries. filterSettings
        /// must not be null, since each property is read directly and a null argument throws
        /// NullReferenceException on the first Set.
        /// </summary>
        public void SaveFilterSettings(PersonalRosterFilter filterSettings)
        {
            _settingsService.Set(ShowBookedDutiesAndUnAvailabilitiesKey, filterSettings.ShowBookedDutiesAndUnAvailabilities, PersonalRosterFilterSettingsSharedKey);
            _settingsService.Set(ShowAvailabilitiesExcludingBankKey, filterSettings.ShowAvailabilitiesExcludingBank, PersonalRosterFilterSettingsSharedKey);
            _settingsService.Set(ShowCancelledDutiesKey, filterSettings.ShowCancelledDuties, PersonalRosterFilterSettingsSharedKey);
            _settingsService.Set(ShowStaffLeavePercentageKey, filterSettings.ShowStaffLeavePercentage, PersonalRosterFilterSettingsSharedKey);
            _settingsService.Set(ShowDeclinedDutyRequestsKey, filterSettings.ShowDeclinedDutyRequests, PersonalRosterFilterSettingsSharedKey);
            _settingsService.Set(ShowWeekNumbersKey, filterSettings.ShowWeekNumbers, PersonalRosterFilterSettingsSharedKey);
            _settingsService.Set(ShowAvailableBankDutiesKey, filterSettings.ShowAvailableBankDuties, PersonalRosterFilterSettingsSharedKey);
            _settingsService.Set(ShowActivityNameKey, filterSettings.ShowActivityName, PersonalRosterFilterSettingsSharedKey);
        }

        /// <summary>
        /// Clears by the shared key alone rather than by the eight individual keys.
        /// </summary>
        public void ClearFilterSettings()
        {
            _settingsService.ClearAll(PersonalRosterFilterSettingsSharedKey);
        }
    }
}
