/*
 * Builds a HealthRosterSettings object from a flat list of setting DTOs by picking out each known
 * setting by its numeric SettingType code. The public method searches the list once per property
 * and hands each match, or null when the code is absent, to a private helper that copies the DTO's
 * fields. Because the helper replaces a missing setting with a placeholder, every property of the
 * result is filled whenever the list itself is not null.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Loop.Core.Roster.Dto.HealthRoster.Settings;
using Loop.Core.Roster.Models.HealthRoster;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class HealthRosterSettingsMapper : IHealthRosterSettingsMapper
    {
        /// <summary>
        /// Codes are matched exactly and the first DTO with a given code wins, so any later
        /// duplicates are ignored; an empty list gives a result in which every property is the
        /// placeholder setting.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Data Mapper")]
        public HealthRosterSettings MapHealthRosterSettings(List<HealthRosterSettingDto> settings)
        {
            // A null list returns null rather than an object of placeholders, so callers see a
            // missing list differently from a list that lacks some settings.
            if (settings == null)
            {
                return null;
            }

            // Example: if the list has no entry with code 205, FirstOrDefault yields null and
            // LowerEntitlementPercentThreshold becomes a setting with Id -1 and SettingType 0.
            return new HealthRosterSettings
            {
                StandardDailyNonEffectiveHrs = MapHealthRosterSetting(settings.FirstOrDefault(x => x.SettingType == 201)),
                DefaultPersonNonEffectiveStartTime = MapHealthRosterSetting(settings.FirstOrDefault(x => x.SettingType == 203)),
                DefaultPersonNonEffectiveEndTime = MapHealthRosterSetting(settings.FirstOrDefault(x => x.SettingType == 204)),
                LowerEntitlementPercentThreshold = MapHealthRosterSetting(settings.FirstOrDefault(x => x.SettingType == 205)),
                UpperEntitlementPercentThreshold = MapHealthRosterSetting(settings.FirstOrDefault(x => x.SettingType == 206)),
                AdvancedDefaultStartTime = MapHealthRosterSetting(settings.FirstOrDefault(x => x.SettingType == 221)),
                RosterAnalyserALLowerLimitPercentageYellow = MapHealthRosterSetting(settings.FirstOrDefault(x => x.SettingType == 305)),
                RosterAnalyserALUpperLimitPercentageYellow = MapHealthRosterSetting(settings.FirstOrDefault(x => x.SettingType == 306)),
                RosterAnalyserALLowerLimitPercentageRed = MapHealthRosterSetting(settings.FirstOrDefault(x => x.SettingType == 351)),
                RosterAnalyserALUpperLimitPercentageRed = MapHealthRosterSetting(settings.FirstOrDefault(x => x.SettingType == 352)),
                AllowRequestsOverRosterDemand = MapHealthRosterSetting(settings.FirstOrDefault(x => x.SettingType == 1201)),
                UseDefaultCallOutRateAndReason = MapHealthRosterSetting(settings.FirstOrDefault(x => x.SettingType == 1113)),
                AllowAssignOfBankPostsInSubstantiveUnitsOntoBankShifts = MapHealthRosterSetting(settings.FirstOrDefault(x => x.SettingType == 51)),
                AllowAssignOfAgencyPostsInSubstantiveUnitsOntoAgencyShifts = MapHealthRosterSetting(settings.FirstOrDefault(x => x.SettingType == 52)),
                ViewBankShiftsNumberOfWeeksToDisplay = MapHealthRosterSetting(settings.FirstOrDefault(x => x.SettingType == 1108)),
                BankDirectBookingsLeadTime = MapHealthRosterSetting(settings.FirstOrDefault(x => x.SettingType == 1116)),
                AgencyDirectBookingsLeadTimeHrs = MapHealthRosterSetting(settings.FirstOrDefault(x => x.SettingType == 1110)),
                RequiredCloudStaffOptOutFromBankOffice = MapHealthRosterSetting(settings.FirstOrDefault(x => x.SettingType == 3520)),
                EnableLocalCloudStaffBooking = MapHealthRosterSetting(settings.FirstOrDefault(x => x.SettingType == 3519)),
                PermanentPoolEnabled = MapHealthRosterSetting(settings.FirstOrDefault(x => x.SettingType == 4206)),
                EOLRosteredDutiesEditableAndRemovableInWebTimesheets = MapHealthRosterSetting(settings.FirstOrDefault(x => x.SettingType == 1109)),
                SYRIVELSpecificFeaturesEnabled = MapHealthRosterSetting(settings.FirstOrDefault(x => x.SettingType == 3000)),
                DefaultStartDayOfWeek = MapHealthRosterSetting(settings.FirstOrDefault(x => x.SettingType == 1)),
                LoopPayPeriodConfirmationMessage = MapHealthRosterSetting(settings.FirstOrDefault(x => x.SettingType == 1124)),
                EnableCallOutsAsIndividualDutyAssignment = MapHealthRosterSetting(settings.FirstOrDefault(x => x.SettingType == 1221)),
                AllowCallOutToBeAssignedInFuture = MapHealthRosterSetting(settings.FirstOrDefault(x => x.SettingType == 1219)),
            };
        }

        /// <summary>
        /// Never returns null: a null DTO becomes a placeholder whose Id is -1, SettingType is 0
        /// and text fields are null, so a missing setting shows up as Id -1 rather than as a null
        /// property.
        /// </summary>
        private static HealthRosterSetting MapHealthRosterSetting(HealthRosterSettingDto healthRosterSettingDto)
        {
            return new HealthRosterSetting
            {
                Id = healthRosterSettingDto?.ID ?? -1,
                SettingValue = healthRosterSettingDto?.SettingValue,
                Description = healthRosterSettingDto?.Description,
                ExportGuid = healthRosterSettingDto?.ExportGuid,
                SettingTypeValue = healthRosterSettingDto?.SettingTypeValue,
                SettingType = healthRosterSettingDto?.SettingType ?? 0
            };
        }
    }
}
