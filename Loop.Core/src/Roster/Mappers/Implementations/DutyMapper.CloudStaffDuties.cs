/*
 * Converts cloud staff duty data into roster app models. Unfilled cloud duties become BankDuty
 * items for booking lists, and assigned cloud duties become CloudStaffAssignedDutyForPerson items.
 * MapCloudStaffDuty builds one BankDuty from an UnfilledCloudDuty and resolves grade names from
 * the supplied lists. When asked, it also gathers every item in the same page that shares the
 * duty's BlockId and maps each one as a child by calling itself. In both mappers, the display
 * flags are worked out after the object initializer from properties already set, so the order of
 * those assignments matters. Both methods rely on the class's injected note, icon, location and
 * common mappers and on its localization service.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Loop.Core.Abstractions;
using Loop.Core.Features;
using Loop.Core.Roster.Dto.CloudStaffModels;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Grades;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Utilities;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public partial class DutyMapper : IDutyMapper
    {
        /// <summary>
        /// cloudStaffDuties is the whole page; it is used to count and collect duties that share
        /// this duty's BlockId. customerCode is compared with the duty's CustomerCode to decide
        /// DisplayAsCloudStaffDuty and IsTrustVisible. For example, a duty from the same customer
        /// with canBookLocalCloudStaffDuties false gives false, while a duty from any other
        /// customer gives true. dutiesPartOfBlockMapping only sets IsPartOfBlock.
        /// </summary>
        private BankDuty MapCloudStaffDuty(
            PagedResultUnfilledCloudDuty cloudStaffDuties,
            UnfilledCloudDuty x,
            bool mapDutiesInBlock,
            string customerCode,
            AppFeatures appFeatures, bool canBookLocalCloudStaffDuties,
            List<Grade> grades, List<GradeType> gradeTypes,
            bool dutiesPartOfBlockMapping = false)
        {
            // A null item still yields a non-null BankDuty that carries only the feature flags, so
            // callers can add it to a list without a null check.
            if (x == null)
                return new BankDuty() {AppFeatures = appFeatures};

            // Missing dates fall back to DateTime.MinValue, and DutyId becomes "0" when the roster
            // id has no value. Grades are matched by comparing each Id's string form with the
            // duty's GradeId string. NumberOfDutiesInBlock counts the page items with the same
            // BlockId, including this one: three items with BlockId "B1" give "3", and a duty with
            // no BlockId gives "". HasRestTime also needs the CanViewRestStart feature.
            var bankDuty = new BankDuty
            {
                RosterItemType = RosterItemType.AvailableBankDuty,
                Id = x.Duty?.CloudStaffId,
                DutyId = x.Duty?.HomeHealthRosterId.GetValueOrDefault().ToString(),
                BlockDutyId = x.Duty?.BlockId,
                BlockReferenceNumber = x.Duty?.BlockReferenceNumber,
                MostSuitableCollaborativeBankPostingId = x.CloudStaffPostingId,
                MostSuitableBankPostingId = x.CloudStaffPostingId,
                MostSuitableSubstantivePostingId = x.CloudStaffPostingId,
                Start = x.Duty.Start ?? DateTime.MinValue,
                End = x.Duty.End ?? DateTime.MinValue,
                OnDate = x.Duty.OnDate ?? DateTime.MinValue,
                BlockStart = x.Duty.BlockStart ?? DateTime.MinValue,
                BlockEnd = x.Duty.BlockEnd ?? DateTime.MinValue,
                Notes = new ObservableCollection<DutyNote>(_dutyNoteMapper.MapDutyNotes(x.Duty?.Notes)),
                HasDutyNote =  _dutyNoteMapper.MapDutyNotes(x.Duty?.Notes).Count > 0,
                HasDutyOrBankNote =  _dutyNoteMapper.MapDutyNotes(x.Duty?.Notes).Count > 0,
                ShiftShortName = x.Duty?.ShiftShortName,
                ShiftName = x.Duty?.ShiftName,
                ShiftTypeId = $"{(int)x.Duty?.ShiftType}",
                OwningUnit = x.Duty?.OwningUnitName,
                OrgUnit = x.Duty?.OwningUnitName,
                RestStart = x.Duty?.RestStart,
                BlockRateSummaryMessage = _localizationService.Translate("VariousDutyRates"),
                CanViewNegotiatedRate = appFeatures != null && appFeatures.CanViewNegotiatedRate?.IsEnabled == true,
                CanViewFullLocationDetails =
                    appFeatures != null && appFeatures.CanViewFullLocationDetails?.IsEnabled == true,
                WorkTime = _rosterCommonMapper.FormatTimeDuration(x.Duty?.WorkTime.GetValueOrDefault()),
                HasWorkTime = !string.IsNullOrWhiteSpace(_rosterCommonMapper.FormatTimeDuration(x.Duty?.WorkTime.GetValueOrDefault())),
                RestTime = _rosterCommonMapper.FormatTimeDuration(x.Duty?.RestTime.GetValueOrDefault()),
                HasRestTime = !string.IsNullOrWhiteSpace(_rosterCommonMapper.FormatTimeDuration(x.Duty?.RestTime.GetValueOrDefault())) && (appFeatures?.CanViewRestStart.IsEnabled ?? false),
                RosterLocationDetails = _dutyLocationMapper.MapRosterLocationDetails(x.Duty?.DutyLocation),
                AlternativeLogoOnLogin = appFeatures?.AlternativeLogoOnLogin.IsEnabled ?? false,
                IsPartOfBlock = dutiesPartOfBlockMapping,
                IsBlockDuty = mapDutiesInBlock && !string.IsNullOrWhiteSpace(x.Duty?.BlockReferenceNumber),
                UnitSite = x.Duty?.OwningUnitSiteId,
                RequestID = x.Duty?.BookingReferenceNumber,
                IsCloudStaffDuty = true,
                DisplayAsCloudStaffDuty = (x.Duty?.CustomerCode == customerCode && canBookLocalCloudStaffDuties) || x.Duty?.CustomerCode != customerCode,
                IsTrustVisible = x.Duty?.CustomerCode == customerCode && canBookLocalCloudStaffDuties || x.Duty?.CustomerCode != customerCode,
                Trust = x.Duty?.CustomerName,
                GradeLongName =  grades?.FirstOrDefault(g => g.Id.ToString().Equals(x.Duty?.GradeId))?.LongName,
                GradeTypeName = gradeTypes?.FirstOrDefault(g => g.Id.ToString().Equals(x.Duty?.GradeTypeId))?.Name,
                NumberOfDutiesInBlock = x?.Duty?.BlockId != null ? cloudStaffDuties?.Items
                    ?.Count(item => item?.Duty?.BlockId == x?.Duty?.BlockId)
                    .ToString() : "",
                HasExpressedInterestsForPerson = x.Duty.InterestExpressed ?? false
            };

            // Children are mapped with mapDutiesInBlock false, so the recursion stops after one
            // level and children never get their own block lists; each is marked part of the block.
            if (mapDutiesInBlock)
            {
                // The filter keeps this duty itself as well as its siblings, so the child list
                // contains an entry for the parent's own duty. A duty with no BlockId gets an
                // empty list.
                var blockDuties = x?.Duty?.BlockId != null
                    ? cloudStaffDuties?.Items?.Where(item => item?.Duty?.BlockId == x?.Duty?.BlockId)
                        ?.ToList()
                    : new List<UnfilledCloudDuty>();
                bankDuty.CloudStaffDutiesInBlock = new List<BankDuty>();
                foreach (var cloudStaffDuty in blockDuties)
                {
                    bankDuty.CloudStaffDutiesInBlock.Add(MapCloudStaffDuty(cloudStaffDuties, cloudStaffDuty, false,
                        customerCode, appFeatures, canBookLocalCloudStaffDuties,
                        grades, gradeTypes, true));
                }
            }

            // The location name from the location mapper is replaced by the owning unit location.
            // The address lines are then folded into AddressLine1: "1 High St", "East Wing" and a
            // blank third line become "1 High St, East Wing".
            bankDuty.RosterLocationDetails.LocationName = x.Duty?.OwningUnitLocation;
            if (!string.IsNullOrWhiteSpace(bankDuty.RosterLocationDetails.AddressLine2))
                bankDuty.RosterLocationDetails.AddressLine1 =
                    $"{bankDuty.RosterLocationDetails.AddressLine1}, {bankDuty.RosterLocationDetails.AddressLine2}";
            if (!string.IsNullOrWhiteSpace(bankDuty.RosterLocationDetails.AddressLine3))
                bankDuty.RosterLocationDetails.AddressLine1 =
                    $"{bankDuty.RosterLocationDetails.AddressLine1}, {bankDuty.RosterLocationDetails.AddressLine3}";
            // The long grade name takes priority. The grade type name is shown only when the long
            // name is blank, so at most one of the two is displayed.
            bankDuty.DisplayGradeLongName = !string.IsNullOrWhiteSpace(bankDuty.GradeLongName);
            bankDuty.DisplayGradeTypeName =
                string.IsNullOrWhiteSpace(bankDuty.GradeLongName) && !string.IsNullOrWhiteSpace(bankDuty.GradeTypeName);
            // Interest can be expressed only if none has been expressed yet; the helper below
            // checks this together with the feature flag.
            bankDuty.CanExpressInterestInBankDuty = CanExpressInterestInCloudDuty(x, appFeatures);
            // Removing interest is offered only after interest has been expressed and while the
            // duty is not directly bookable. A null CanDirectBook counts as not bookable.
            bankDuty.RemoveInterestVisible = x?.Duty?.InterestExpressed == true &&
                                             x.Duty.CanDirectBook != true;
            // A block duty mapped at the top level shows the date range from BlockStart to
            // BlockEnd. Every other duty, including block children mapped with mapDutiesInBlock
            // false, shows times such as "07:30 - 19:45". The TimeSpan "hh" specifier gives
            // 24-hour values here.
            bankDuty.StartEndTime = (!string.IsNullOrWhiteSpace(x.Duty?.BlockReferenceNumber) && mapDutiesInBlock) ? DateTimeHelpers.FormatDatesForRange(bankDuty.BlockStart, bankDuty.BlockEnd) ?? "" : $"{bankDuty.Start.TimeOfDay:hh\\:mm} - {bankDuty.End.TimeOfDay:hh\\:mm}";
            // IsBlockDuty needs mapDutiesInBlock, so child duties keep their own start and end
            // times while the block parent leaves them empty.
            bankDuty.StartTime = !bankDuty.IsBlockDuty ? $"{bankDuty.Start.TimeOfDay:hh\\:mm}" : string.Empty;
            bankDuty.EndTime = !bankDuty.IsBlockDuty ? $"{bankDuty.End.TimeOfDay:hh\\:mm}" : string.Empty;
            // The rate needs the negotiated-rate feature. It appears per duty for single duties
            // and as the summary message for block parents, so these two flags are never both
            // true.
            bankDuty.HasDutyRate = !string.IsNullOrWhiteSpace(bankDuty.DutyRate) && bankDuty.CanViewNegotiatedRate && !bankDuty.IsBlockDuty;
            bankDuty.CanViewBlockSummaryMessage =
                !string.IsNullOrWhiteSpace(bankDuty.DutyRate) && bankDuty.CanViewNegotiatedRate &&
                bankDuty.IsBlockDuty;
            // The icon mapper receives this duty after the flags above have been set; moving this
            // call earlier would give it a partly filled object.
            bankDuty.DutyIcons =
                new ObservableCollection<IconKey>(_iconMapper.MapBankDutyIcons(bankDuty, appFeatures));
            bankDuty.HasSite = !string.IsNullOrWhiteSpace(bankDuty.UnitSite);
            // The shift short name is hidden only on a block parent; single duties and block
            // children show it.
            bankDuty.IsShiftShortNameVisible =  !bankDuty.IsBlockDuty || bankDuty.IsPartOfBlock;
            // Joins the location name and the site with ", ", giving something like "Main
            // Hospital, North Site". HasFormattedAddress depends on the result not being blank.
            bankDuty.FormattedAddress = _textFormatter.FormatIntoSeparatedString(", ", bankDuty.RosterLocationDetails?.LocationName, bankDuty.UnitSite);
            bankDuty.HasFormattedAddress = !string.IsNullOrWhiteSpace(bankDuty.FormattedAddress);
            // The book button appears only on non-block duties mapped at the top level, so block
            // children never show it. For a duty not displayed as cloud staff (same customer,
            // local booking off), CanDirectBook must be true. Otherwise ShowBookCloudStaffButton
            // decides.
            bankDuty.BookCloudStaffVisible = !bankDuty.IsBlockDuty && mapDutiesInBlock && (!bankDuty.DisplayAsCloudStaffDuty ? x.Duty.CanDirectBook == true
                                                                                           : ShowBookCloudStaffButton(x, appFeatures));
            // Direct booking of a whole block needs the block flag, the
            // CanDirectBookBlockCloudDuty feature and CanDirectBook set to true on the duty.
            bankDuty.CanDirectBookBlockDuty =
                bankDuty.IsBlockDuty && appFeatures.CanDirectBookBlockCloudDuty.IsEnabled && x.Duty.CanDirectBook == true;
            return bankDuty;
        }

        /// <summary>
        /// Checks whether the user can express interest in this the cloud staff
        /// </summary>
        /// <param name="cloudDuty">Cloud staff duty</param>
        /// <param name="appFeatures">configured app features</param>
        private bool CanExpressInterestInCloudDuty(
            UnfilledCloudDuty cloudDuty,
            AppFeatures appFeatures)
        {
            // The nested checks return false when the duty is null, interest has already been
            // expressed, there are no features, or the feature is off. Only when all of these pass
            // does the duty's own CanExpressInterest decide, with null counting as false.
            if (cloudDuty != null)
                if (cloudDuty.Duty?.InterestExpressed != true)
                    if (appFeatures != null)
                        if (appFeatures.CanExpressInterestInCloudDuty?.IsEnabled == true)
                            return (cloudDuty.Duty?.CanExpressInterest == true);

            return false;
        }

        /// <summary>
        /// Maps a cloud duty to the app models
        /// </summary>
        /// <param name="cloudStaffdutyAssignment">The cloud staff duty to map</param>
        /// <param name="appFeatures">The app features to validate against</param>
        /// <returns>The mapped roster item</returns>
        public IRosterItem MapCloudStaffAssignedDuty(Duty cloudStaffdutyAssignment, AppFeatures appFeatures)
        {
            // A null input returns an empty assigned duty rather than null.
            if (cloudStaffdutyAssignment == null)
                return new CloudStaffAssignedDutyForPerson();


            // A duty without IsVacant set is treated as assigned. A missing End makes
            // AddTimesheetEnabled false, because the lifted comparison with null is false.
            var duty = new CloudStaffAssignedDutyForPerson
            {
                Id = cloudStaffdutyAssignment.HomeHealthRosterId.ToString(),
                Date = (cloudStaffdutyAssignment.OnDate ?? DateTime.MinValue).Date,
                StartDate = cloudStaffdutyAssignment.Start ?? DateTime.MinValue,
                EndDate = cloudStaffdutyAssignment.End ?? DateTime.MinValue,
                StartTime = (cloudStaffdutyAssignment.Start ?? DateTime.MinValue).ToString("HH:mm"),
                EndTime = (cloudStaffdutyAssignment.End ?? DateTime.MinValue).ToString("HH:mm"),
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
                HasRestTime = cloudStaffdutyAssignment?.RestTime > 0,
                RestTime = cloudStaffdutyAssignment?.RestTime.ToString(),
                WorkingCustomerName = cloudStaffdutyAssignment.CustomerName,
                WorkTime = _rosterCommonMapper.FormatTimeDuration(cloudStaffdutyAssignment.WorkTime),
                TimesheetAdded = cloudStaffdutyAssignment.DutyAssignment?.IsTimesheetConfirmed ?? false,
                IsFinalised = cloudStaffdutyAssignment.DutyAssignment?.IsFinalised ?? false,
                IsSubmitted = cloudStaffdutyAssignment.DutyAssignment?.IsSubmitted ?? false,
                IsUnlocked = cloudStaffdutyAssignment.DutyAssignment?.IsUnlocked ?? false,
                HasWorkTime = cloudStaffdutyAssignment.WorkTime != 0,
                RefNumber = $"{_localizationService.Translate("BankDutyRef")}{cloudStaffdutyAssignment.BookingReferenceNumber}",
                DutyIcons = new ObservableCollection<IconKey>(),
                BlockDutyId = cloudStaffdutyAssignment?.BlockReferenceNumber,
                IsBlockDuty = !string.IsNullOrWhiteSpace(cloudStaffdutyAssignment?.BlockId),
                CollaborativeBankDutyId = cloudStaffdutyAssignment?.CloudStaffId,
                HasNotes = !string.IsNullOrWhiteSpace(cloudStaffdutyAssignment?.Notes?.FirstOrDefault()),
                Notes = new ObservableCollection<DutyNote>(_dutyNoteMapper.MapDutyNotes(cloudStaffdutyAssignment?.Notes)),
                DutyType = (cloudStaffdutyAssignment.IsVacant == true) ? Enums.DutyType.VACANT : Enums.DutyType.ASSIGNED,
                OwningUnitLocationName = cloudStaffdutyAssignment?.OwningUnitLocation,
                CloudStaffPostingId = cloudStaffdutyAssignment.DutyAssignment?.PostingId,
                AddTimesheetEnabled = cloudStaffdutyAssignment.End < DateTime.Now
            };

            // The button text switches to the modify wording once the timesheet is confirmed.
            duty.AddTimesheetBtnText = duty.TimesheetAdded ? _localizationService.Translate("ModifyTimesheet") : _localizationService.Translate("AddTimesheet");
            // Every assigned duty gets the collaborative bank icon first, so it always comes
            // before the status icons added below.
            duty.DutyIcons.Add(_iconMapper.GetDutyIconKey(Enums.DutyIcon.COLLABORATIVEBANK));
            // This reads fields set in the initializer, such as AddTimesheetEnabled and the status
            // flags, so it must run after the initializer.
            duty.CanAddTimesheet = AddCloudTimesheetEnabled(duty, appFeatures);
            duty.CanViewAdditionalInformation = true;
            // The timesheet icon is shown only before finalisation. After that, at most one status
            // icon is added, in the priority order unlocked, finalised, submitted. A duty that is
            // both finalised and submitted shows only FINALISED.
            if (duty.TimesheetAdded && !duty.IsFinalised)
                duty.DutyIcons.Add(_iconMapper.GetDutyIconKey(Enums.DutyIcon.TIMESHEETADDED));
            if (duty.IsUnlocked)
                duty.DutyIcons.Add(_iconMapper.GetDutyIconKey(Enums.DutyIcon.UNLOCKED));
            else if (duty.IsFinalised)
                duty.DutyIcons.Add(_iconMapper.GetDutyIconKey(Enums.DutyIcon.FINALISED));
            else if (duty.IsSubmitted)
                duty.DutyIcons.Add(_iconMapper.GetDutyIconKey(Enums.DutyIcon.SUBMITTED));

            // Rest periods are built only when the rest time is positive and the CanViewRestStart
            // feature is on. Otherwise RestPeriods and HasRestPeriods are left as they are.
            if (duty.HasRestTime)
            {
                List<Dto.SolveZoRestPeriodInfoSolveZoRestPeriodInfoV1> restPeriods = new List<Dto.SolveZoRestPeriodInfoSolveZoRestPeriodInfoV1>();
                if (appFeatures != null)
                {
                    if (appFeatures.CanViewRestStart?.IsEnabled == true)
                    {
                        // A single period starts at the parsed RestStart and lasts RestTime
                        // minutes. For example, a start of "12:00" with RestTime 30 gives a period
                        // from 12:00 to 12:30 with Duration "30".
                        restPeriods.Add(new Dto.SolveZoRestPeriodInfoSolveZoRestPeriodInfoV1
                        {
                            StartTime = DateTime.Parse(cloudStaffdutyAssignment.RestStart),
                            EndTime = DateTime.Parse(cloudStaffdutyAssignment.RestStart).AddMinutes((double) cloudStaffdutyAssignment.RestTime),
                            Duration = cloudStaffdutyAssignment.RestTime.ToString()
                        });
                        // The raw period is converted by the rest period mapper. HasRestPeriods
                        // then reflects whether that mapping returned anything.
                        duty.RestPeriods = new ObservableCollection<RestPeriod>(_dutyRestPeriodMapper.MapRestPeriods(restPeriods));
                        duty.HasRestPeriods = duty.RestPeriods.Any();
                    }
                }
            }

            // The card shows the owning unit name when RosterWardDifferentFromHomeWard is set and
            // the customer name otherwise. That flag is not assigned in this method.
            duty.UnitNameForDutyCard = duty.RosterWardDifferentFromHomeWard
                ? duty.OwningUnitShortName
                : duty.WorkingCustomerName;

            // As in the unfilled mapping, the mapped location name is replaced by the owning unit
            // location. HasLocation is then based on that value, and the extra address lines are
            // appended to AddressLine1 with ", ".
            duty.RosterLocationDetails = _dutyLocationMapper.MapRosterLocationDetails(cloudStaffdutyAssignment?.DutyLocation);
            duty.RosterLocationDetails.LocationName = duty?.OwningUnitLocationName;
            duty.HasLocation = !string.IsNullOrWhiteSpace(duty.RosterLocationDetails?.LocationName);
            if (!string.IsNullOrWhiteSpace(duty.RosterLocationDetails.AddressLine2))
                duty.RosterLocationDetails.AddressLine1 = $"{duty.RosterLocationDetails.AddressLine1}, {duty.RosterLocationDetails.AddressLine2}";
            if (!string.IsNullOrWhiteSpace(duty.RosterLocationDetails.AddressLine3))
                duty.RosterLocationDetails.AddressLine1 = $"{duty.RosterLocationDetails.AddressLine1}, {duty.RosterLocationDetails.AddressLine3}";
            // The site comes from OwningUnitSiteId, and HasSite is true only when it is not blank.
            duty.RosterLocationDetails.Site = cloudStaffdutyAssignment.OwningUnitSiteId;
            duty.RosterLocationDetails.HasSite = !string.IsNullOrWhiteSpace(duty.RosterLocationDetails.Site);
            // The rest time display is split by IsTimesheet, which is not set in this method. When
            // rest time exists, exactly one of these two flags is true.
            duty.HasRestTimeAndIsNotTimesheet = duty.HasRestTime && !duty.IsTimesheet;
            duty.HasRestTimeAndIsTimesheet = duty.HasRestTime && duty.IsTimesheet;
            return duty;
        }

    }
}
