/*
 * Turns roster records from the service layer into display models for roster screens:
 * non-effective (absence) entries and their details, vacant bank duties, and unfilled cloud staff
 * duties. Vacant bank duties go through a filter on block-duty visibility, are mapped one by one
 * into BankDuty objects, then sorted by start time and org unit. Each BankDuty is first built from
 * the raw record. A second pass then derives its booking, interest and display flags, because the
 * helper predicates read fields such as suitable posting ids, fulfillment type and view behaviour
 * from the item itself. The predicates combine per-user AppFeatures toggles with
 * HealthRosterSettings, and the injected note, icon, location, formatting and localization
 * services do the sub-mapping.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Loop.Core.Abstractions;
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.CloudStaffModels;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Grades;
using Loop.Core.Roster.Models.HealthRoster;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Utilities;
using AssignedDutyForPerson = Loop.Core.Roster.Models.Personal.AssignedDutyForPerson;
using CloudStaffAssignedDutyForPerson = Loop.Core.Roster.Models.Personal.CloudStaffAssignedDutyForPerson;
using DutyNote = Loop.Core.Roster.Models.Duties.DutyNote;
using IconKey = Loop.Core.Roster.Models.Duties.IconKey;
using NonEffectiveForPerson = Loop.Core.Roster.Models.Personal.NonEffectiveForPerson;
using NonEffectiveForPersonDetails = Loop.Core.Roster.Models.Personal.NonEffectiveForPersonDetails;
using AppFeatures = Loop.Core.Features.AppFeatures;
using GradeType = Loop.Core.Roster.Models.Grades.GradeType;


namespace Loop.Core.Roster.Mappers.Implementations
{
    public partial class DutyMapper : IDutyMapper
    {
        /// <summary>
        /// Builds a new NonEffectiveForPerson holding the same value for every property listed
        /// here, so the copy can be changed without touching the original entry's own property
        /// slots.
        /// </summary>
        public NonEffectiveForPerson CloneNonEffective(NonEffectiveForPerson nonEffective)
        {
            return new NonEffectiveForPerson
            {
                Id = nonEffective.Id,
                Date = nonEffective.Date,
                StartDate = nonEffective.StartDate,
                EndDate = nonEffective.EndDate,
                StartTime = nonEffective.StartTime,
                EndTime = nonEffective.EndTime,
                DutyType = nonEffective.DutyType,
                ShiftType = nonEffective.ShiftType,
                NonEffectiveDayDescription = nonEffective.NonEffectiveDayDescription,
                NonEffectiveReasonShortName = nonEffective.NonEffectiveReasonShortName,
                NonEffectiveReasonFullName = nonEffective.NonEffectiveReasonFullName,
                NonEffectiveStatus = nonEffective.NonEffectiveStatus,
                NonEffectiveReasonGroup = nonEffective.NonEffectiveReasonGroup,
                UnitNameVisible = nonEffective.UnitNameVisible,
                WorkTime = nonEffective.WorkTime,
                HasWorkTime = nonEffective.HasWorkTime,
                NonEffectivePayrollState = nonEffective.NonEffectivePayrollState,
                IsPartialDay = nonEffective.IsPartialDay,
                Notes = nonEffective.Notes,
                HasNotes = nonEffective.HasNotes,
                NonEffectiveTimeSheets = nonEffective.NonEffectiveTimeSheets,
                DutyIcons = nonEffective.DutyIcons,
                HasDutyIcons = nonEffective.HasDutyIcons,
                IsMultiDay = nonEffective.IsMultiDay
            };
        }
        
         /// <summary>
         /// Fills a fresh details object from the loaded non-effective details and marks it as
         /// loaded. Work time is the formatted sum of contracted time over the timesheets, the day
         /// label depends on IsPartialDay, and icons are set last on the finished object.
         /// </summary>
         public NonEffectiveForPersonDetails MapNonEffectiveDetails(NonEffectiveDetails nonEffectiveDetails)
        {
           var nonEffectiveForPersonDetails = new NonEffectiveForPersonDetails();

            Enum.TryParse(nonEffectiveForPersonDetails.PayrollState, out NonEffectivePayrollState payrollState);

            nonEffectiveForPersonDetails.DetailsLoaded = true;
            nonEffectiveForPersonDetails.PayrollState = nonEffectiveDetails.PayrollState;
            nonEffectiveForPersonDetails.NonEffectivePayrollState = payrollState;
            // A missing partial-day flag is treated as a full day, which also selects the
            // "FullDay" label below.
            nonEffectiveForPersonDetails.IsPartialDay = nonEffectiveDetails.IsPartialDay ?? false;
            nonEffectiveForPersonDetails.Notes = _dutyNoteMapper.MapDutyNotes(nonEffectiveDetails.Notes);
            nonEffectiveForPersonDetails.HasNotes = nonEffectiveForPersonDetails.Notes?.Any() == true;
            // Null ValidDate and ContractedTime become their type defaults, and a null Timesheets
            // list becomes an empty list. The Sum below therefore gets an empty sequence, which
            // yields 0, rather than a null.
            nonEffectiveForPersonDetails.NonEffectiveTimeSheets = nonEffectiveDetails.Timesheets?.Select(x => new NonEffectiveTimeSheetModel
            {
                PostingId = x.Posting?.Id,
                ValidDate = x.ValidDate.GetValueOrDefault(),
                ContractedTime = x.ContractedTime.GetValueOrDefault()
            }) ?? new List<NonEffectiveTimeSheetModel>();
            // Adds up contracted time across all timesheets before formatting; for example, two
            // timesheets with contracted times 300 and 150 pass 450 to FormatTimeDuration.
            nonEffectiveForPersonDetails.WorkTime = _rosterCommonMapper.FormatTimeDuration(nonEffectiveForPersonDetails.NonEffectiveTimeSheets?.Sum(x => x.ContractedTime));
            nonEffectiveForPersonDetails.HasWorkTime = !string.IsNullOrWhiteSpace(nonEffectiveForPersonDetails.WorkTime);
            // Picks the localized "PartialDay" or "FullDay" text and upper-cases it for display.
            nonEffectiveForPersonDetails.NonEffectiveDayDescription = nonEffectiveForPersonDetails.IsPartialDay ? _localizationService.Translate("PartialDay").ToUpper() : _localizationService.Translate("FullDay").ToUpper();
            // The payroll state kept on the result comes from the input's PayrollState string
            // through the common mapper, and it is assigned after the parse above.
            nonEffectiveForPersonDetails.NonEffectivePayrollState = _rosterCommonMapper.GetNonEffectivePayrollState(nonEffectiveDetails.PayrollState);

            // The icon mapper gets the object only after notes, work time, partial-day and payroll
            // state are all set.
            _iconMapper.SetNonEffectiveIcons(nonEffectiveForPersonDetails);

            return nonEffectiveForPersonDetails;
        }

        /// <summary>
        /// Filters, maps and orders the vacant duties: by Start first, and by OrgUnit for duties
        /// starting at the same moment. The result is materialized with ToList, so callers get a
        /// fixed list rather than a query that re-runs the mappers on each enumeration.
        /// </summary>
        public IEnumerable<BankDuty> MapBankDuties(IEnumerable<LoopVacantBankDutyDetails> loopVacantBankDuties, AppFeatures appFeatures, HealthRosterSettings healthRosterSettings, string customerCode, bool canBookLocalCloudStaffDuties, bool dutiesPartOfBlockMapping = false)
        {
            return FilteredLoopVacantBankDuties(loopVacantBankDuties, appFeatures)
                ?.Select(x => MapBankDuty(x, appFeatures, customerCode, canBookLocalCloudStaffDuties, healthRosterSettings, dutiesPartOfBlockMapping))
                .OrderBy(x => x.Start)
                .ThenBy(x => x.OrgUnit)
                .ToList() ?? new List<BankDuty>();
        }

        /// <summary>
        /// Keeps input order and returns a new list. Stand-alone duties (blank block reference)
        /// always pass; block duties pass only when CanViewBlockRequests is enabled, and a null
        /// appFeatures or null feature counts as disabled.
        /// </summary>
        private static IEnumerable<LoopVacantBankDutyDetails> FilteredLoopVacantBankDuties(IEnumerable<LoopVacantBankDutyDetails> loopVacantBankDuties, AppFeatures appFeatures)
        {
            var availableShifts = new List<LoopVacantBankDutyDetails>();

            foreach (var item in loopVacantBankDuties)
            {
                if (string.IsNullOrWhiteSpace(item.DutyBlockReferenceNumber))
                {
                    availableShifts.Add(item);
                }
                else if (appFeatures?.CanViewBlockRequests?.IsEnabled == true)
                {
                    availableShifts.Add(item);
                }
            }

            return availableShifts;
        }

        /// <summary>
        /// Maps one vacant bank duty record into a BankDuty, then derives the booking and display
        /// flags from the mapped item. dutiesPartOfBlockMapping marks duties shown inside a block,
        /// which keeps their shift short name visible.
        /// </summary>
        private BankDuty MapBankDuty(LoopVacantBankDutyDetails x, AppFeatures appFeatures, string customerCode, bool canBookLocalCloudStaffDuties, HealthRosterSettings healthRosterSettings, bool dutiesPartOfBlockMapping = false)
        {
            // A null record yields an otherwise empty BankDuty that still carries the feature set.
            if (x == null)
            {
                return new BankDuty { AppFeatures = appFeatures };
            }

            // When parsing fails, Enum.TryParse leaves the enum's default value and
            // TimeSpan.TryParse leaves TimeSpan.Zero, so bad strings silently give a midnight time
            // or the first enum member.
            Enum.TryParse(x.Fulfillment, out FulfillmentType fulfillmentType);
            Enum.TryParse(x.ViewBankShiftsBehaviour, out ViewBankShiftsBehaviour behaviour);
            TimeSpan.TryParse(x.Start, out var start);
            TimeSpan.TryParse(x.End, out var end);

            // Start and end are both offset from the same OnDate; an end time earlier than the
            // start, as on an overnight shift, falls on the following day. A null OnDate maps to
            // DateTime.MinValue. For example, OnDate 1 Jan with "08:00" and "20:00" gives 08:00 to
            // 20:00 on that day.
            var shiftStart = x.OnDate.GetValueOrDefault().Add(start);
            // Overnight example: OnDate 1 Jan with start "20:00" and end "08:00" has end < start,
            // so a day is added and the shift ends 2 Jan 08:00. Equal start and end give a
            // zero-length shift, not 24 hours.
            var shiftEnd = x.OnDate.GetValueOrDefault().Add(end < start ? end.Add(TimeSpan.FromDays(1)) : end);

            // Block start and end fall back to this shift's times when the record has no block
            // dates. At most one Display grade flag is true, in the order long name, then type
            // name, then category name. OrgUnit prefers the bank resourcing unit over the owning
            // unit. A prior expression of interest is dropped for ViewOnly duties. Convert.ToInt32
            // on the minute strings gives 0 for null but throws on non-numeric text. HasRestTime
            // needs a non-blank value other than "0" and the CanViewRestStart feature.
            var rosterItem = new BankDuty
            {
                RosterItemType = RosterItemType.AvailableBankDuty,
                Id = x.Duty?.Id,
                BlockDutyId = x.DutyBlockReferenceNumber,
                BlockReferenceNumber = x.DutyBlockReferenceNumber,
                MostSuitableBankPostingId = x.MostSuitableBankPosting?.Id,
                MostSuitableSubstantivePostingId = x.MostSuitableSubstantivePosting?.Id,
                MostSuitableCollaborativeBankPostingId = x.MostSuitableCollaborativeBankPosting?.Id,
                MostSuitableBankPostingInSubstantiveUnitId = x.MostSuitableBankPostingInSubstantiveUnit?.Id,
                MostSuitablePermanentPoolPostingId = x.MostSuitablePermanentPoolPosting?.Id,
                Start = shiftStart,
                End = shiftEnd,
                OnDate = x.OnDate.GetValueOrDefault(),
                BlockStart = x.DutyBlockStart ?? shiftStart,
                BlockEnd = x.DutyBlockEnd ?? shiftEnd,
                IsFilled = Convert.ToBoolean(x.IsFilled),
                IsPreferred = Convert.ToBoolean(x.IsPreferred),
                HasDutyOrBankNote = Convert.ToBoolean(x.HasDutyNote) || !string.IsNullOrWhiteSpace(x.UnitBankNote),
                HasDutyNote = Convert.ToBoolean(x.HasDutyNote),
                HasBankNotes = !string.IsNullOrWhiteSpace(x.UnitBankNote),
                HasExpressedInterestsForPerson = Convert.ToBoolean(x.HasExpressedInterestsForPerson) && behaviour != ViewBankShiftsBehaviour.ViewOnly,
                IsViewOnly = behaviour == ViewBankShiftsBehaviour.ViewOnly,
                ViewBankShiftsBehaviour = behaviour,
                FulfillmentType = fulfillmentType,
                ShiftShortName = x.ShiftShortName,
                GradeLongName = x.GradeLongName,
                GradeTypeName = x.GradeTypeName,
                GradeTypeCategoryName = x.GradeTypeCategoryName,
                DisplayGradeLongName = !string.IsNullOrWhiteSpace(x.GradeLongName),
                DisplayGradeTypeName = string.IsNullOrWhiteSpace(x.GradeLongName) && !string.IsNullOrWhiteSpace(x.GradeTypeName),
                DisplayGradeTypeCategoryName = string.IsNullOrWhiteSpace(x.GradeLongName) && string.IsNullOrWhiteSpace(x.GradeTypeName) && !string.IsNullOrWhiteSpace(x.GradeTypeCategoryName),
                OwningUnit =x.OwningUnitShortName,
                OrgUnit = !string.IsNullOrWhiteSpace(x.BankResourcingOrgUnitShortName) ? x.BankResourcingOrgUnitShortName : x.OwningUnitShortName,
                PlannedRestTimeInMinutes = x.PlannedRestTimeInMinutes,
                PlannedWorkTimeInMinutes = x.PlannedWorkTimeInMinutes,
                RestStart = x.RestStart,
                Notes = new ObservableCollection<DutyNote>(_dutyNoteMapper.MapDutyNotes(x.DutyNotes)),
                UnitBankNote = x.UnitBankNote,
                Speciality = x.Speciality,
                UnitSite = x.SiteName,
                NumberOfDutiesInBlock = x.NumberOfDutiesInTheBlock,
                DutyRate = x.DutyRate,
                CanViewNegotiatedRate = appFeatures?.CanViewNegotiatedRate?.IsEnabled  == true,
                BlockRateSummaryMessage = _localizationService.Translate("VariousDutyRates"),
                CanViewFullLocationDetails = appFeatures?.CanViewFullLocationDetails?.IsEnabled  == true,
                WorkTime = _rosterCommonMapper.FormatTimeDuration(Convert.ToInt32(x.PlannedWorkTimeInMinutes)),
                HasWorkTime = !string.IsNullOrWhiteSpace(_rosterCommonMapper.FormatTimeDuration(Convert.ToInt32(x.PlannedWorkTimeInMinutes))),
                RestTime = _rosterCommonMapper.FormatTimeDuration(Convert.ToInt32(x.PlannedRestTimeInMinutes)),
                HasRestTime = !string.IsNullOrWhiteSpace(x.PlannedRestTimeInMinutes) && x.PlannedRestTimeInMinutes != "0" && (appFeatures?.CanViewRestStart.IsEnabled ?? false),
                RosterLocationDetails = _dutyLocationMapper.MapRosterLocationDetails(x.LocationDetails),
                AlternativeLogoOnLogin = appFeatures?.AlternativeLogoOnLogin.IsEnabled ?? false,
                IsPartOfBlock = dutiesPartOfBlockMapping,
                IsBlockDuty = !string.IsNullOrWhiteSpace(x.DutyBlockReferenceNumber),
                RequestID = x.RequestID,
                DutyId = x.Duty?.Id,
                IsCloudStaffDuty = false,
                DisplayAsCloudStaffDuty = canBookLocalCloudStaffDuties && x.IsCloudStaffBankDuty == true,
                IsTrustVisible = false,
                Trust = customerCode,
                ActivityProfileShortName = x.ActivityProfileShortName,
                
            };

            // These flags are set after the initializer because each helper reads the mapped
            // item's own fields. A duty displayed as a cloud staff duty never offers bank direct
            // booking.
            rosterItem.CanDirectBookBankDuty = !rosterItem.DisplayAsCloudStaffDuty && CanDirectBookBankDuty(rosterItem, appFeatures);
            // Only block duties can pass this check; the helper requires a block id.
            rosterItem.CanDirectBookBlockDuty = CanDirectBookBlockDuty(rosterItem, appFeatures, healthRosterSettings);
            rosterItem.CanExpressInterestInBankDuty = CanExpressInterestInBankDuty(rosterItem, appFeatures);
            // Like direct booking, the bank and substantive book buttons are hidden when the duty
            // is displayed as a cloud staff duty, leaving the cloud booking button set below.
            rosterItem.BookBankVisible = !rosterItem.DisplayAsCloudStaffDuty && ShowBookButton(rosterItem, appFeatures);
            rosterItem.BookSubstantiveVisible = !rosterItem.DisplayAsCloudStaffDuty && ShowSubstantiveButtonForShift(rosterItem, appFeatures);
            // Shows the remove-interest option only where interest was expressed and the duty is
            // not directly bookable.
            rosterItem.RemoveInterestVisible = RemoveInterestVisible(rosterItem, appFeatures);
            // Single duties show "hh:mm - hh:mm" from the shift times, e.g. "20:00 - 08:00" for an
            // overnight shift. Block duties show the formatted block date range, or an empty
            // string if the helper returns null.
            rosterItem.StartEndTime = string.IsNullOrWhiteSpace(x.DutyBlockReferenceNumber) ? shiftStart.TimeOfDay.ToString(@"hh\:mm") + " - " + shiftEnd.TimeOfDay.ToString(@"hh\:mm") : DateTimeHelpers.FormatDatesForRange(rosterItem.BlockStart, rosterItem.BlockEnd,false) ?? "";
            // Separate start and end time texts are blank for block duties, whose times are given
            // by the range above.
            rosterItem.StartTime = !rosterItem.IsBlockDuty ? shiftStart.TimeOfDay.ToString(@"hh\:mm") : string.Empty;
            rosterItem.EndTime = !rosterItem.IsBlockDuty ? shiftEnd.TimeOfDay.ToString(@"hh\:mm") : string.Empty;
            // The negotiated rate is shown directly only on single duties, while block duties show
            // the summary message instead; IsBlockDuty makes these two flags mutually exclusive.
            rosterItem.HasDutyRate = !string.IsNullOrWhiteSpace(rosterItem.DutyRate) && rosterItem.CanViewNegotiatedRate && !rosterItem.IsBlockDuty;
            rosterItem.CanViewBlockSummaryMessage = !string.IsNullOrWhiteSpace(rosterItem.DutyRate) && rosterItem.CanViewNegotiatedRate && rosterItem.IsBlockDuty;
            // Icons are mapped only after all booking and display flags above are final, since the
            // icon mapper receives the whole item.
            rosterItem.DutyIcons = new ObservableCollection<IconKey>(_iconMapper.MapBankDutyIcons(rosterItem, appFeatures));
            // Replaces the site set in the initializer with a fallback chain: SiteName, then
            // UnitSiteName, then the site from the location details (possibly null).
            rosterItem.UnitSite = !string.IsNullOrWhiteSpace(x.SiteName) ? x.SiteName : !string.IsNullOrWhiteSpace(x.UnitSiteName) ? x.UnitSiteName : rosterItem.RosterLocationDetails?.Site;
            rosterItem.HasSite = !string.IsNullOrWhiteSpace(rosterItem.UnitSite);
            // Block header items hide the shift short name, but duties mapped as part of a block
            // keep it.
            rosterItem.IsShiftShortNameVisible = !rosterItem.IsBlockDuty || rosterItem.IsPartOfBlock;
            // Joins the location name and site with ", " into one address line for display.
            rosterItem.FormattedAddress = _textFormatter.FormatIntoSeparatedString(", ", rosterItem.RosterLocationDetails?.LocationName, rosterItem.UnitSite);
            rosterItem.HasFormattedAddress = !string.IsNullOrWhiteSpace(rosterItem.FormattedAddress);
            // The cloud booking button appears only on non-block duties displayed as cloud staff
            // duties, and needs either cloud direct-book feature.
            rosterItem.BookCloudStaffVisible = !rosterItem.IsBlockDuty && rosterItem.DisplayAsCloudStaffDuty && (appFeatures.CanDirectBookCloudDuty.IsEnabled || appFeatures.CanDirectBookCloudDutyForSubstantiveWorker.IsEnabled);
            // Permanent pool booking is offered only on non-block duties that meet the permanent
            // pool conditions.
            rosterItem.BookPermanentPoolVisible = ShowBookPermanentPool(rosterItem, healthRosterSettings);
            rosterItem.IsPermanentPoolDuty = IsPermanentPoolDuty(rosterItem,healthRosterSettings);
            return rosterItem;
        }

        /// <summary>
        /// Same test as IsPermanentPoolDuty, restricted to items with an empty block id.
        /// </summary>
        private bool ShowBookPermanentPool(BankDuty bankDuty, HealthRosterSettings healthRosterSettings)
        {
            return string.IsNullOrEmpty(bankDuty.BlockDutyId) && IsPermanentPoolDuty(bankDuty, healthRosterSettings);
        }

        /// <summary>
        /// A duty counts as permanent pool only if it has a suitable permanent pool posting, is
        /// DirectBook, has Local fulfillment, and the setting is on; a null settings object or
        /// value means off.
        /// </summary>
        private bool IsPermanentPoolDuty(BankDuty bankDuty, HealthRosterSettings healthRosterSettings)
        {
            return bankDuty.MostSuitablePermanentPoolPostingId != null &&
                    bankDuty.ViewBankShiftsBehaviour == ViewBankShiftsBehaviour.DirectBook &&
                    bankDuty.FulfillmentType == FulfillmentType.Local &&
                    healthRosterSettings?.PermanentPoolEnabled?.SettingBoolValue == true;
        }

       /// <summary>
       /// True if either booking route applies, and both routes require DirectBook behaviour. The
       /// unassigned-worker route needs a suitable bank posting plus CanDirectBookBankDuty. The
       /// substantive-worker route needs a suitable bank posting in the substantive unit plus
       /// either that feature or CanDirectBookAgencyDutyForSubstantiveWorker.
       /// </summary>
       private bool CanDirectBookBankDuty(BankDuty bankDuty,AppFeatures appFeatures)
        {
            var suitableBankPostingForUnassigedWorker = bankDuty.MostSuitableBankPostingId != null && bankDuty.ViewBankShiftsBehaviour == ViewBankShiftsBehaviour.DirectBook;
            var isSuitableForUnassignedWorker = appFeatures.CanDirectBookBankDuty.IsEnabled && suitableBankPostingForUnassigedWorker;
                     
            var canBookExpressInterestAgencyDutyForSubstantiveWorker = appFeatures.CanDirectBookAgencyDutyForSubstantiveWorker.IsEnabled || appFeatures.CanDirectBookBankDuty.IsEnabled;
            var suitableBankPostingForSubstantiveWorker = bankDuty.MostSuitableBankPostingInSubstantiveUnitId != null && bankDuty.ViewBankShiftsBehaviour == ViewBankShiftsBehaviour.DirectBook;
            var isSuitableForSubstantiveWorker = canBookExpressInterestAgencyDutyForSubstantiveWorker && suitableBankPostingForSubstantiveWorker;

            return isSuitableForUnassignedWorker || isSuitableForSubstantiveWorker;
        }

        /// <summary>
        /// Decides block booking. The block's fulfillment type picks the feature that must be on:
        /// Agency needs CanDirectBookBlockAgencyDuty, and any other type needs
        /// CanDirectBookBlockBankDuty. A suitable posting of any of the three kinds, under
        /// DirectBook, then allows booking.
        /// </summary>
        private bool CanDirectBookBlockDuty(BankDuty bankDuty,AppFeatures appFeatures, HealthRosterSettings healthRosterSettings)
        {
            var unassignedWorkerCanBookBankBlockDuty = appFeatures.CanDirectBookBlockBankDuty.IsEnabled;
            var unassignedWorkerCanBookAgencyBlockDuty = appFeatures.CanDirectBookBlockAgencyDuty.IsEnabled;

            var suitableBankPostingForUnassigedWorker = bankDuty.MostSuitableBankPostingId != null && bankDuty.ViewBankShiftsBehaviour == ViewBankShiftsBehaviour.DirectBook;
            var suitableBankPostingForSubstantiveWorker = bankDuty.MostSuitableBankPostingInSubstantiveUnitId != null && bankDuty.ViewBankShiftsBehaviour == ViewBankShiftsBehaviour.DirectBook;
            var suitableSubstantivePostingForSubstantiveWorker = bankDuty.MostSuitableSubstantivePostingId != null && bankDuty.ViewBankShiftsBehaviour == ViewBankShiftsBehaviour.DirectBook;
            
            var canBookFulfillmentType = (unassignedWorkerCanBookBankBlockDuty && bankDuty.FulfillmentType != FulfillmentType.Agency) || 
                (unassignedWorkerCanBookAgencyBlockDuty && bankDuty.FulfillmentType == FulfillmentType.Agency);

            var isSuitableBankPostingForUnassigedWorker = suitableBankPostingForUnassigedWorker && canBookFulfillmentType;

            var isSuitableForSubstantiveWorker = (suitableBankPostingForSubstantiveWorker || suitableSubstantivePostingForSubstantiveWorker) && canBookFulfillmentType;

            // A permanent pool duty can be booked as a block even when neither block feature is
            // enabled.
            var isPermanentPoolDuty = IsPermanentPoolDuty(bankDuty, healthRosterSettings);

            // A blank block id always returns false, so single duties never get block booking.
            return !string.IsNullOrWhiteSpace(bankDuty.BlockDutyId)  && (isSuitableBankPostingForUnassigedWorker || isSuitableForSubstantiveWorker || isPermanentPoolDuty);
        }

        // This only deals with standard bank buttons and not block bookings.
        private bool ShowBookButton(BankDuty bankDuty, AppFeatures appFeatures)
        {
            // Substantive buttons are included here. Express interest button is mutually exclusive to booking both button commands
            if (bankDuty.ViewBankShiftsBehaviour != ViewBankShiftsBehaviour.DirectBook)
            {
                return false;
            }

            // For a stand-alone DirectBook duty, either the bank route or the substantive-posting
            // route is enough to show the button.
            var canDirectBookBankShift = CanDirectBookBankDuty(bankDuty, appFeatures);
            var canDirectBookBankShiftSubstantiveForWorker = ShowSubstantiveButtonForShift(bankDuty, appFeatures);
            return string.IsNullOrWhiteSpace(bankDuty.BlockDutyId) && (canDirectBookBankShift || canDirectBookBankShiftSubstantiveForWorker);
        }
        
        /// <summary>
        /// A null CanDirectBook on the duty counts as false.
        /// </summary>
        private bool ShowBookCloudStaffButton(UnfilledCloudDuty cloudDuty, AppFeatures appFeatures)
        {
            return cloudDuty.Duty.CanDirectBook == true && appFeatures.CanDirectBookCloudDuty.IsEnabled == true;
        }

        /// <summary>
        /// Needs the substantive-worker bank booking feature and a suitable substantive posting
        /// under DirectBook behaviour.
        /// </summary>
        private bool ShowSubstantiveButtonForShift(BankDuty bankDuty, AppFeatures appFeatures)
        {
            var canDirectBookBankShiftForSubstantive = appFeatures.CanDirectBookBankDutyForSubstantiveWorker.IsEnabled;
            var suitableForSubstantivePosting = bankDuty.MostSuitableSubstantivePostingId != null && bankDuty.ViewBankShiftsBehaviour == ViewBankShiftsBehaviour.DirectBook;
            return canDirectBookBankShiftForSubstantive && suitableForSubstantivePosting;
        }

        /// <summary>
        /// Interest can be expressed only on duties with ExpressInterest behaviour and no prior
        /// interest from this person. Bank fulfillment needs the casual-duty feature and Agency
        /// needs the agency-duty feature; any other fulfillment type never qualifies.
        /// </summary>
        private bool CanExpressInterestInBankDuty(BankDuty bankDuty, AppFeatures appFeatures)
        {
            var showExpressInterestCasualButton = !bankDuty.HasExpressedInterestsForPerson && bankDuty.FulfillmentType == FulfillmentType.Bank && bankDuty.ViewBankShiftsBehaviour == ViewBankShiftsBehaviour.ExpressInterest && appFeatures.CanExpressInterestInCasualDuty.IsEnabled;
            var showExpressInterestAgencyButton = !bankDuty.HasExpressedInterestsForPerson && bankDuty.FulfillmentType == FulfillmentType.Agency && bankDuty.ViewBankShiftsBehaviour == ViewBankShiftsBehaviour.ExpressInterest && appFeatures.CanExpressInterestInAgencyDuty.IsEnabled;
            return showExpressInterestCasualButton || showExpressInterestAgencyButton;
        }

        /// <summary>
        /// Either interest feature is enough, since the duty's fulfillment type is not checked
        /// here.
        /// </summary>
        private bool RemoveInterestVisible(BankDuty bankDuty, AppFeatures appFeatures)
        {
            var canExpressCasualInterest = appFeatures.CanExpressInterestInCasualDuty.IsEnabled;
            var canExpressInterestAgencyDuty = appFeatures.CanExpressInterestInAgencyDuty.IsEnabled;

            return bankDuty.HasExpressedInterestsForPerson && (canExpressInterestAgencyDuty || canExpressCasualInterest) && !CanDirectBookBankDuty(bankDuty, appFeatures);
        }

        /// <summary>
        /// Matches the pattern name exactly against the Personal and Rotational enum names; any
        /// other name, including null, returns false.
        /// </summary>
        private bool CreatedFromPatterns(string rosterPatternName, AppFeatures appFeatures)
        {
            if (rosterPatternName == PatternCategory.Personal.ToString() || rosterPatternName == PatternCategory.Rotational.ToString())
            {
                return appFeatures.CanRemovePersonalAndSharedPatternDuties.IsEnabled;
            }

            return false;
        }
         
        /// <summary>
        /// A timesheet can be added only after the item's EndDate has passed local now and the item
        /// is not a cancelled assignment. Bank duties need the bank timesheet feature and Agency
        /// duties the agency one; any other fulfillment type gives false.
        /// </summary>
        private bool AddTimesheetEnabled(IRosterItem rosterItem, AssignedDutyDetails assignedDutyDetails, FulfillmentType fulfillmentType, AppFeatures appFeatures)
        {
            var rosterPassed = rosterItem.RosterItemType != RosterItemType.CancelledAssignment && rosterItem.EndDate < DateTime.Now;
            var canAmendBankOrAgency = (fulfillmentType == FulfillmentType.Bank && appFeatures.CanEditAndConfirmBankTimesheets.IsEnabled) ||
                                       (fulfillmentType == FulfillmentType.Agency && appFeatures.CanEditOrConfirmAgencyTimesheet.IsEnabled);

            // The payroll state is compared as text with the Approved enum name, so an approved
            // timesheet blocks adding another.
            return rosterPassed && canAmendBankOrAgency && assignedDutyDetails.TimesheetPayrolState != TimesheetPayrollState.Approved.ToString();
        }

        /// <summary>
        /// Combines the cloud assignment's own AddTimesheetEnabled flag with the bank timesheet
        /// feature; cancelled or finalised assignments are excluded.
        /// </summary>
        private bool AddCloudTimesheetEnabled(CloudStaffAssignedDutyForPerson cloudStaffAssigned, AppFeatures appFeatures)
        {
            var canAmendBank = appFeatures.CanEditAndConfirmBankTimesheets.IsEnabled;
            return !cloudStaffAssigned.IsCancelled && !cloudStaffAssigned.IsFinalised && cloudStaffAssigned.AddTimesheetEnabled && canAmendBank;
        }
        
        /// <summary>
        /// Maps each item of the page, passing the whole page along with it, and orders the results
        /// like MapBankDuties: by start time, then org unit. A null Items list gives an empty list.
        /// </summary>
        public IEnumerable<BankDuty> MapCloudStaffDuties(PagedResultUnfilledCloudDuty cloudStaffDuties, string customerCode, AppFeatures appFeatures, bool canBookLocalCloudStaffDuties, List<Grade> grades, List<GradeType> gradeTypes, bool dutiesPartOfBlockMapping = false)
        {
            return cloudStaffDuties.Items?.Select(x =>
                    MapCloudStaffDuty(cloudStaffDuties, x, true, customerCode, appFeatures, canBookLocalCloudStaffDuties, grades, gradeTypes, dutiesPartOfBlockMapping))
                .OrderBy(x => x.Start)
                .ThenBy(x => x.OrgUnit)
                .ToList() ?? new List<BankDuty>();
        }
        
    }
}
