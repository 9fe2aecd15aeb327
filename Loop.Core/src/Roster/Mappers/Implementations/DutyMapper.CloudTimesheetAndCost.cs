/*
 * Converts cloud-staff timesheet duties, bank duty costs and non-effective records into the
 * roster's display models, and holds helpers for joining address lines, building a date range
 * caption and deciding whether an overtime reason is shown. MapCloudStaffTimesheetAssignedDuty
 * copies the source fields, then adds icons, an optional rest period and location details in a set
 * order. It delegates the sub-mappings to the injected mappers (_rosterCommonMapper, _iconMapper,
 * _dutyNoteMapper, _dutyRestPeriodMapper, _dutyLocationMapper) and text to _localizationService.
 * MapBankDutyCost builds the cost model that MapDutyCostValue turns into currency text, depending
 * on feature flags.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.CloudStaffModels;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.HealthRoster;
using Loop.Core.Roster.Models.Location;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Services;
using Loop.Core.Utilities;
using Microsoft.Extensions.Logging;
using AppFeatures = Loop.Core.Features.AppFeatures;
using Duty = Loop.Core.Roster.Dto.CloudStaffModels.Duty;
using LocationDetails = Loop.Core.Roster.Models.Location.LocationDetails;
using DutyNote = Loop.Core.Roster.Models.Duties.DutyNote;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public partial class DutyMapper : IDutyMapper
    {
        /// <summary>
        /// Builds one cloud-staff duty card. It copies the source fields first, then computes
        /// icons, rest period, card unit name and location from those copied values, so the
        /// initializer must run before the steps below.
        /// </summary>
        public IRosterItem MapCloudStaffTimesheetAssignedDuty(
            Duty cloudStaffdutyAssignment, AppFeatures appFeatures)
        {
            if (cloudStaffdutyAssignment == null)
            {
                // A null assignment yields a bare model with none of the fields below assigned, no
                // collaborative bank icon and no location details.
                return new CloudStaffAssignedDutyForPerson();
            }

            // A missing IsVacant flag is treated as not vacant.
            // Missing start and end times become DateTime.MinValue, shown as "00:00".
            var assignedDuty = new CloudStaffAssignedDutyForPerson()
            {
                Id = cloudStaffdutyAssignment.HomeHealthRosterId.ToString(),
                Date = cloudStaffdutyAssignment.OnDate.GetValueOrDefault().Date,
                StartDate = cloudStaffdutyAssignment.Start.GetValueOrDefault(),
                EndDate = cloudStaffdutyAssignment.End.GetValueOrDefault(),
                StartTime = cloudStaffdutyAssignment.Start.GetValueOrDefault().ToString("HH:mm"),
                EndTime = cloudStaffdutyAssignment.End.GetValueOrDefault().ToString("HH:mm"),
                ResourceRequirementType = _rosterCommonMapper.GetResourceRequirementType(string.Empty),
                ShiftType = _rosterCommonMapper.GetCloudStaffShiftType(cloudStaffdutyAssignment.ShiftType),
                ActivityName = cloudStaffdutyAssignment.ShiftShortName,
                ActivityFullName = cloudStaffdutyAssignment.ShiftName,
                ShiftName = cloudStaffdutyAssignment.ShiftName,
                ShiftShortName = cloudStaffdutyAssignment.ShiftShortName,
                HasAdjustedTimes = false,
                OwningUnitShortName = cloudStaffdutyAssignment.OwningUnitName,
                IsCloudStaffDuty = true,
                BankBookingReference = cloudStaffdutyAssignment.BookingReferenceNumber,
                HasRestTime = cloudStaffdutyAssignment != null && cloudStaffdutyAssignment.RestTime > 0,
                RestTime = cloudStaffdutyAssignment?.RestTime.ToString(),
                WorkingCustomerName = cloudStaffdutyAssignment.CustomerName,
                WorkTime = _rosterCommonMapper.FormatTimeDuration(cloudStaffdutyAssignment.WorkTime),
                TimesheetAdded = cloudStaffdutyAssignment.DutyAssignment?.IsTimesheetConfirmed == true,
                IsFinalised = cloudStaffdutyAssignment.DutyAssignment?.IsFinalised == true,
                IsSubmitted = cloudStaffdutyAssignment.DutyAssignment?.IsSubmitted == true,
                IsUnlocked = cloudStaffdutyAssignment.DutyAssignment?.IsUnlocked == true,
                HasWorkTime = cloudStaffdutyAssignment.WorkTime != 0,
                RefNumber = _localizationService.Translate("BankDutyRef") + cloudStaffdutyAssignment.BookingReferenceNumber,
                DutyIcons = new ObservableCollection<IconKey>(),
                BlockDutyId = cloudStaffdutyAssignment?.BlockReferenceNumber,
                IsBlockDuty = !string.IsNullOrWhiteSpace(cloudStaffdutyAssignment?.BlockId),
                CollaborativeBankDutyId = cloudStaffdutyAssignment?.CloudStaffId,
                HasNotes = !string.IsNullOrWhiteSpace(cloudStaffdutyAssignment?.Notes?.FirstOrDefault()),
                Notes = new ObservableCollection<DutyNote>(_dutyNoteMapper.MapDutyNotes(cloudStaffdutyAssignment?.Notes)),
                DutyType = cloudStaffdutyAssignment.IsVacant == true ? DutyType.CloudStaffVacant : DutyType.CloudStaff,
                OwningUnitLocationName = cloudStaffdutyAssignment?.OwningUnitLocation,
                CloudStaffPostingId = cloudStaffdutyAssignment.DutyAssignment?.PostingId,
                AddTimesheetEnabled = cloudStaffdutyAssignment.End.HasValue ? cloudStaffdutyAssignment.End.GetValueOrDefault() < DateTime.Now : false
            };
            var cloudDuty = assignedDuty;
            // DutyIcons starts empty in the initializer, so for any non-null input the
            // collaborative bank icon is always the first icon.
            cloudDuty.DutyIcons.Add(_iconMapper.GetDutyIconKey(DutyIcon.COLLABORATIVEBANK));
            cloudDuty.CanViewAdditionalInformation = false;

            // The timesheet icon shows only while the duty is not finalised. A confirmed and
            // finalised timesheet gets the FINALISED icon instead, unless it is unlocked.
            if (cloudDuty.TimesheetAdded && !cloudDuty.IsFinalised)
            {
                cloudDuty.DutyIcons.Add(_iconMapper.GetDutyIconKey(DutyIcon.TIMESHEETADDED));
            }

            // At most one status icon is added, with priority unlocked, then finalised, then
            // submitted. A duty that is both unlocked and finalised shows only UNLOCKED.
            if (cloudDuty.IsUnlocked)
            {
                cloudDuty.DutyIcons.Add(_iconMapper.GetDutyIconKey(DutyIcon.UNLOCKED));
            }
            else if (cloudDuty.IsFinalised)
            {
                cloudDuty.DutyIcons.Add(_iconMapper.GetDutyIconKey(DutyIcon.FINALISED));
            }
            else if (cloudDuty.IsSubmitted)
            {
                cloudDuty.DutyIcons.Add(_iconMapper.GetDutyIconKey(DutyIcon.SUBMITTED));
            }
            // HasRestTime is true only when RestTime has a value greater than zero. A null
            // RestTime compares as false, which makes the RestTime.Value read below reachable only
            // with a value.
            if (cloudDuty.HasRestTime)
            {
                // The list always holds at most one entry because it exists only to feed the
                // list-based rest period mapper.
                var res = new List<SolveZoRestPeriodInfoSolveZoRestPeriodInfoV1>();
                // RestPeriods is assigned only when appFeatures is present, CanViewRestStart is
                // enabled and RestStart parses. In every other case this method leaves it unset.
                if (appFeatures != null && appFeatures.CanViewRestStart?.IsEnabled == true
                    && DateTime.TryParse(cloudStaffdutyAssignment.RestStart, out DateTime restStart))
                {
                    // The rest end is the parsed rest start plus RestTime minutes, e.g. a start of
                    // 13:00 with RestTime 30 gives an end of 13:30. A RestStart that does not parse
                    // as a date and time skips the rest period.
                    var kvp = new SolveZoRestPeriodInfoSolveZoRestPeriodInfoV1
                    {
                        StartTime =  restStart,
                        EndTime = restStart.AddMinutes(cloudStaffdutyAssignment.RestTime.Value),
                        Duration = cloudStaffdutyAssignment.RestTime.ToString()
                    };

                    res.Add(kvp);
                    cloudDuty.RestPeriods = new ObservableCollection<RestPeriod>(_dutyRestPeriodMapper.MapRestPeriods(res));
                }
            }

            // The card shows the owning unit short name when the rostered ward differs from the
            // home ward, and otherwise the customer name. This method does not itself set
            // RosterWardDifferentFromHomeWard.
            cloudDuty.UnitNameForDutyCard = cloudDuty.RosterWardDifferentFromHomeWard
                ? cloudDuty.OwningUnitShortName : cloudDuty.WorkingCustomerName;
            // The location mapper receives DutyLocation, which may be null. The lines after it
            // dereference the result directly, so they rely on the mapper returning an object.
            cloudDuty.RosterLocationDetails = _dutyLocationMapper.MapRosterLocationDetails(cloudStaffdutyAssignment?.DutyLocation);
            // Whatever location name the mapper produced is replaced by the owning unit location
            // copied earlier, so HasLocation depends only on OwningUnitLocation.
            cloudDuty.RosterLocationDetails.LocationName = cloudDuty?.OwningUnitLocationName;
            cloudDuty.HasLocation = !string.IsNullOrWhiteSpace(cloudDuty.RosterLocationDetails?.LocationName);
            // AddressLine changes the same instance in place and returns it, so this reassignment
            // keeps the reference unchanged.
            cloudDuty.RosterLocationDetails = AddressLine(cloudDuty.RosterLocationDetails);
            // Site is set after the address merge, and HasSite is true only for a non-blank owning
            // unit site id.
            cloudDuty.RosterLocationDetails.Site = cloudStaffdutyAssignment.OwningUnitSiteId;
            cloudDuty.RosterLocationDetails.HasSite = !string.IsNullOrWhiteSpace(cloudDuty.RosterLocationDetails.Site);
            return cloudDuty;
        }

        /// <summary>
        /// A null cost gives an empty model. Otherwise the three nullable values are copied as they
        /// are, so a missing HasDutyRate stays null rather than becoming false.
        /// </summary>
        public BankDutyCostModel MapBankDutyCost(BankDutyCost bankDutyCost)
        {
            if (bankDutyCost == null)
            {
                return new BankDutyCostModel();
            }

            return new BankDutyCostModel()
            {
                TotalDutyCost = bankDutyCost?.TotalDutyCost,
                HasDutyRate = bankDutyCost?.HasDutyRate,
                DutyRate = bankDutyCost?.DutyRate,
            };
        }

        /// <summary>
        /// Returns currency text or an empty string. Both arguments and both feature entries are
        /// read directly, so they must be non-null. A missing HasDutyRate counts as false.
        /// </summary>
        public string MapDutyCostValue(BankDutyCostModel assignedDutyBankDutyCost, AppFeatures appFeatures)
        {
            // The negotiated rate is shown when a rate exists and its flag is on. "{0:C}" formats
            // with the current culture, so a DutyRate of 25.5 reads "£25.50" under en-GB. A null
            // rate converts to 0.
            if (assignedDutyBankDutyCost.HasDutyRate.GetValueOrDefault() && appFeatures.CanViewNegotiatedRateOnFilledDuty.IsEnabled)
            {
                return string.Format("{0:C}", Convert.ToDouble(assignedDutyBankDutyCost?.DutyRate));
            }
            else if (!assignedDutyBankDutyCost.HasDutyRate.GetValueOrDefault() && appFeatures.CanViewCostOnFilledDuty.IsEnabled)
            {
                // With no rate, the total cost is shown only when it differs from
                // ZeroTotalDutyCost. An equal total gives an empty string so no amount is
                // displayed.
                if (assignedDutyBankDutyCost?.TotalDutyCost == ZeroTotalDutyCost)
                {
                    return string.Empty;
                }

                return string.Format("{0:C}", Convert.ToDouble(assignedDutyBankDutyCost?.TotalDutyCost));
            }
            else
            {
                // This covers, for example, a duty that has a rate while the negotiated-rate flag
                // is off. It returns empty even if the cost flag is on, because the two branches
                // key on HasDutyRate.
                return string.Empty;
            }
        }

        /// <summary>
        /// Folds AddressLine2 and AddressLine3 into AddressLine1 with ", " separators and skips
        /// blank lines. For example "1 High St", "" and "Town" become "1 High St, Town". The
        /// argument must be non-null and is changed in place.
        /// </summary>
        private LocationDetails AddressLine(LocationDetails locationDetails)
        {
            if (!string.IsNullOrWhiteSpace(locationDetails.AddressLine2))
            {
                locationDetails.AddressLine1 = (locationDetails.AddressLine1 + ", " + locationDetails.AddressLine2);
            }

            if (!string.IsNullOrWhiteSpace(locationDetails.AddressLine3))
            {
                locationDetails.AddressLine1 = (locationDetails.AddressLine1 + ", " + locationDetails.AddressLine3);
            }

            return locationDetails;
        }

        /// <summary>
        /// Builds a range caption that omits parts the end date repeats. Different years give "dd
        /// MMM yyyy - dd MMM yyyy", different months give "dd MMM - dd MMM yyyy", different days
        /// give "dd - dd MMM yyyy", and the same day gives an empty string. Month names follow the
        /// current culture.
        /// </summary>
        private static string CalculateTimeDateRange(DateTime startDate, DateTime endDate)
        {
            var (sameYear, sameMonth, sameDay) = DateTimeHelpers.AreInSameYearMonthDay(startDate, endDate);
            var endFormatted = endDate.ToString("dd MMM yyyy");

            if (!sameYear)
            {
                return startDate.ToString("dd MMM yyyy") + " - " + endFormatted;
            }

            if (!sameMonth)
            {
                return startDate.ToString("dd MMM") + " - " + endFormatted;
            }

            if (!sameDay)
            {
                return startDate.ToString("dd") + " - " + endFormatted;
            }

            return string.Empty;
        }

        /// <summary>
        /// The reason is shown only for timesheets whose organisation lacks the SYRIVEL setting and
        /// lacks the statewide SYRIVEL toggle; every other case hides it.
        /// </summary>
        private static bool SetOvertimeAndAllowancesReasonVisibility(
           bool isTimesheet,
           DutyModel result,
           List<FeatureToggle> featureToggles,
           HealthRosterSettings healthRosterSettings,
           string packageName)
        {
            if (isTimesheet && healthRosterSettings?.SYRIVELSpecificFeaturesEnabled?.SettingBoolValue != true)
            {
                // The toggle name must match exactly, since == compares strings case-sensitively.
                // featureToggles is read only on this path, so it must be non-null whenever a
                // timesheet lacks the setting.
                return !featureToggles.Any(x => x.Name == "Feature_StatewideRosteringSYRIVEL");
            }

            return false;
        }

        private Models.Personal.NonEffectiveForPerson MapNonEffectiveForPerson(SolveZoNonEffectivesODataSolveZoNonEffectivesODataV1 x)
        {
            // A PlannedStart or PlannedEnd that does not parse leaves the planned time at
            // DateTime.MinValue, because TryParse sets its out value to default on failure.
            DateTime.TryParse(x.PlannedStart, out DateTime plannedStartTime);
            DateTime.TryParse(x.PlannedEnd, out DateTime plannedEndTime);
            // Nullable source flags become false when missing. AssignmentUnit falls back to the
            // short name only when the long name is null, so an empty long name is kept.
            var ner = new Models.Personal.NonEffectiveForPerson()
            {
                Id = x.NonEffectiveId,
                Date = x.Start.GetValueOrDefault(),
                StartDate = x.Start.GetValueOrDefault(),
                EndDate = x.End.GetValueOrDefault(),
                StartTime = x.StartTime,
                EndTime = x.EndTime,
                RosterItemType = RosterItemType.NonEffective,
                DutyType = _rosterCommonMapper.GetDutyType(x.SolveZoDutyType),
                ShiftType = _rosterCommonMapper.GetShiftType(x.NonEffectiveShiftType),
                PlannedStartTime = plannedStartTime,
                PlannedEndTime = plannedEndTime,
                ActivityName = x.ActivityName,
                ActivityFullName = x.ActivityFullName,
                WorkTime = x.WorkTime,
                HasWorkTime = !string.IsNullOrWhiteSpace(x.WorkTime),
                RestTime = x.RestTime,
                OwningUnitShortName = x.OwningUnitShortName,
                OwningUnitLongName = x.OwningUnitLongName,
                PlannedRestTime = x.PlannedRestTime,
                PlannedTimesDiffer = x.PlannedTimesDiffer.GetValueOrDefault(),
                AffectedSincePayPeriodConfirmation = x.AffectedSincePayPeriodConfirmation.GetValueOrDefault(),
                HasNotes = x.SolveZoNonEffectiveNote != null && x.SolveZoNonEffectiveNote.NonEffectiveNote?.Any() == true,
                NonEffectiveStatus = _rosterCommonMapper.GetNonEffectiveStatus(x.NonEffectiveState),
                NonEffectiveReasonGroup = _rosterCommonMapper.GetNonEffectiveReasonGroup(x.NonEffectiveGroup),
                Duration = x.Duration,
                IsStateWideUnavailability = x.IsStateWideUnavailability.GetValueOrDefault(),
                NonEffectiveReasonFullName = x.NonEffectiveReasonFullName,
                NonEffectiveReasonShortName = x.NonEffectiveReasonShortName,
                IsPartialDay = x.IsPartialDay.GetValueOrDefault(),
                IsMultiDay = x.IsMultiDay.GetValueOrDefault(),
                AttendanceState = x.AttendanceState,
                Description = x.Description,
                IsFullySubmitted = x.IsFullySubmitted.GetValueOrDefault(),
                IsFullyUnfinalised = x.IsFullyUnfinalised.GetValueOrDefault(),
                IsPartFinalised = x.IsPartFinalised.GetValueOrDefault(),
                IsFullyFinalised = x.IsFullyFinalised.GetValueOrDefault(),
                IsPartFinalisedPartSubmitted = x.IsPartFinalisedPartSubmitted.GetValueOrDefault(),
                IsFullyFinalisedPartSubmitted = x.IsFullyFinalisedPartSubmitted.GetValueOrDefault(),
                IsUnlocked = x.IsUnlocked.GetValueOrDefault(),
                AssignmentUnit = x?.OwningUnitLongName ?? x?.OwningUnitShortName,
                UnitNameVisible = !string.IsNullOrWhiteSpace(x.OwningUnitShortName) || !string.IsNullOrWhiteSpace(x.OwningUnitLongName),
                Notes = new ObservableCollection<DutyNote>(_dutyNoteMapper.MapDutyNotes(x.SolveZoNonEffectiveNote?.NonEffectiveNote)),
                DutyIcons = new ObservableCollection<IconKey>(_iconMapper.GetNonEffectiveIconKeys(x.NonEffectiveIcons))
            };

            // This is set after construction because it reads the assigned AssignmentUnit. With an
            // empty long name and a short name of "ABC", it is false while UnitNameVisible is
            // true.
            ner.IsAssignmentUnitVisible = !string.IsNullOrWhiteSpace(ner.AssignmentUnit);
            // The day description is the localized "PartialDay" or "FullDay" text, upper-cased
            // with the current culture.
            ner.NonEffectiveDayDescription = ner.IsPartialDay ? _localizationService.Translate("PartialDay").ToUpper() : _localizationService.Translate("FullDay").ToUpper();

            return ner;
        }
    }
}
