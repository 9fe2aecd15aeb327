/*
 * Turns roster data (duties, bank and on-call duties, call-outs, activities, leave and
 * non-effective entries) into lists of icon keys. Each key pairs a glyph string from the icon
 * provider with a translated description and the enum value it came from. Three lookup methods
 * hold the enum-to-glyph tables: GetDutyIconKey, GetNonEffectiveIconKey and GetLeaveIconKey. The
 * other methods read flags and states off a model, pick enum values and pass them through those
 * lookups. The Set methods write the result back onto the model and set some of its boolean flags
 * along the way, while the Map methods and the Get…Keys list methods return a new list.
 * SetDutyIcons must assign DutyIcons before SetAdditionalDutyIconKeyDescription runs, because the
 * latter edits the keys already on the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Abstractions;
using Loop.Core.Features;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.CallOuts;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Leave;
using Loop.Core.Roster.Models.Location;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Utilities;

namespace Loop.Core.Roster.Mappers.Implementations
{
    /// <summary>
    /// Holds no state of its own beyond the two injected services, so one instance can map any
    /// number of models in turn.
    /// </summary>
    public class RosterIconMapper : IRosterIconMapper
    {
        /// <summary>
        /// Turns resource keys such as "HasNotes" into the description of each key; every non-empty
        /// description in this class comes through it.
        /// </summary>
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Supplies the glyph strings placed in each key; several enum values share one of its
        /// glyphs, for example BANK and LOCUM both use Bank.
        /// </summary>
        private readonly IIconProvider _iconProvider;

        /// <summary>
        /// Stores both services as given, without checks; every method that builds a key
        /// dereferences one or both of them.
        /// </summary>
        public RosterIconMapper(ILocalizationService localizationService, IIconProvider iconProvider)
        {
            _localizationService = localizationService;
            _iconProvider = iconProvider;
        }

        /// <summary>
        /// Parses each string as a DutyIcon name and maps it to a key, returned in enum order; a
        /// null list gives an empty sequence. Enum.Parse is case-sensitive here and throws
        /// ArgumentException for a name that is not a DutyIcon member.
        /// </summary>
        public IEnumerable<IconKey> GetDutyIconKeys(IList<string> icons)
        {
            var result = new List<IconKey>();
            // The first ?. yields null for a null list, which the next line checks; ToList forces
            // every parse to happen now, so a bad name fails before any key is built.
            var dutyIcons = icons?.Select(x=> (DutyIcon) Enum.Parse(typeof(DutyIcon), x))?.ToList();
            if (dutyIcons != null)
                result.AddRange(dutyIcons.Select(GetDutyIconKey));


            // OrderBy is stable and deferred, so keys come out sorted by their DutyIcon value with
            // ties in input order; for example ["NOTES","BANK"] comes back in enum order, not
            // input order.
            return result.OrderBy(x => x.DutyIcon);
        }

        /// <summary>
        /// Same shape as GetDutyIconKeys for non-effective icon names, except that a parsed value
        /// with no case in GetNonEffectiveIconKey yields a key with empty glyph and description
        /// instead of an exception.
        /// </summary>
        public IEnumerable<IconKey> GetNonEffectiveIconKeys(IList<string> icons)
        {
            var result = new List<IconKey>();
            // A null list leaves nonEffectiveIcons null, so the method returns an empty sequence.
            var nonEffectiveIcons = icons?.Select(x => (NonEffectiveIcon)Enum.Parse(typeof(NonEffectiveIcon), x)).ToList();
            if (nonEffectiveIcons != null)
                result.AddRange(nonEffectiveIcons.Select(GetNonEffectiveIconKey));


            return result.OrderBy(x => x.DutyIcon);
        }

        /// <summary>
        /// Builds the leave icons in a fixed display order: warnings, notes, one request-status
        /// icon, then one payroll-state icon. The list is not sorted, so moving an if block changes
        /// the order shown. Every value passed below has a case in GetLeaveIconKey, so no null
        /// enters the list.
        /// </summary>
        public IEnumerable<LeaveIconKey> GetLeaveIconKeys(ILeaveItem leaveItem)
        {
            var result = new List<LeaveIconKey>();

            // Computed once and shared by the requested and cancelled branches, which each pick a
            // future or past variant; the variants carry different LeaveIcons values but the same
            // glyph and text.
            var inFuture = leaveItem.EndDate.IsInFuture();

            if(leaveItem.HasWarnings)
                result.Add(GetLeaveIconKey(LeaveIcons.HasWarnings));

            if (leaveItem.HasNotes)
                result.Add(GetLeaveIconKey(LeaveIcons.Notes));

            // The three status checks test different values of one property, so at most one adds
            // an icon; any other status adds none.
            if (leaveItem.NonEffectiveStatus == NonEffectiveStatus.Requested)
                result.Add(GetLeaveIconKey(inFuture ? LeaveIcons.RequestedForFuture : LeaveIcons.RequestedForPast));

            if (leaveItem.NonEffectiveStatus == NonEffectiveStatus.Approved)
                result.Add(GetLeaveIconKey(LeaveIcons.Approved));

            if (leaveItem.NonEffectiveStatus == NonEffectiveStatus.Cancelled)
                result.Add(GetLeaveIconKey(inFuture ? LeaveIcons.RejectedForFuture : LeaveIcons.RejectedForPast));

            // Likewise at most one of the six payroll-state checks matches. For example, an item
            // with notes, Approved status and FullySubmitted state yields Notes, Approved,
            // FullySubmitted in that order.
            if (leaveItem.NonEffectivePayrollState == NonEffectivePayrollState.PartFinalised)
                result.Add(GetLeaveIconKey(LeaveIcons.PartFinalised));

            if (leaveItem.NonEffectivePayrollState == NonEffectivePayrollState.FullyFinalised)
                result.Add(GetLeaveIconKey(LeaveIcons.FullyFinalised));

            if (leaveItem.NonEffectivePayrollState == NonEffectivePayrollState.PartFinalisedPartSubmitted)
                result.Add(GetLeaveIconKey(LeaveIcons.PartFinalisedPartSubmitted));

            if (leaveItem.NonEffectivePayrollState == NonEffectivePayrollState.FullyFinalisedPartSubmitted)
                result.Add(GetLeaveIconKey(LeaveIcons.FullyFinalisedPartSubmitted));

            if (leaveItem.NonEffectivePayrollState == NonEffectivePayrollState.FullySubmitted)
                result.Add(GetLeaveIconKey(LeaveIcons.FullySubmitted));

            if (leaveItem.NonEffectivePayrollState == NonEffectivePayrollState.Unlocked)
                result.Add(GetLeaveIconKey(LeaveIcons.Unlocked));

            return result;
            
        }

        /// <summary>
        /// Looks up the glyph and translated text for one duty icon and returns them with the icon
        /// value itself. Callers use that value for sorting and for matching in
        /// SetAdditionalDutyIconKeyDescription. Because several values share a glyph or a text, the
        /// stored enum value is the only reliable way to tell keys apart.
        /// </summary>
        public IconKey GetDutyIconKey(DutyIcon icon)
        {
            string materialDesignIconUnicode;
            string description;

            switch (icon)
            {
                case DutyIcon.NOTES:
                    materialDesignIconUnicode = _iconProvider.Notes;
                    description = _localizationService.Translate("HasNotes");
                    break;
                case DutyIcon.COLLABORATIVEBANK:
                    materialDesignIconUnicode = _iconProvider.CollaborativeBank;
                    description = _localizationService.Translate("CloudStaff");
                    break;
                case DutyIcon.BANK:
                    materialDesignIconUnicode = _iconProvider.Bank;
                    description = _localizationService.Translate("BankDuty");
                    break;
                case DutyIcon.AGENCY:
                    materialDesignIconUnicode = _iconProvider.AgencyDuty;
                    description = _localizationService.Translate("AgencyDuty");
                    break;
                // REQUEST and REQUESTAPPROVED share the "RequestApproved" text but use different
                // glyphs.
                case DutyIcon.REQUEST:
                    materialDesignIconUnicode = _iconProvider.RequestDuty;
                    description = _localizationService.Translate("RequestApproved");
                    break;
                case DutyIcon.ONCALL:
                    materialDesignIconUnicode = _iconProvider.OnCall;
                    description = _localizationService.Translate("OnCall");
                    break;
                case DutyIcon.SHIFTUNAVAILABLE:
                    materialDesignIconUnicode = _iconProvider.ShiftUnavailable;
                    description = _localizationService.Translate("ShiftUnavailable");
                    break;
                case DutyIcon.ADJUSTEDTIME:
                    materialDesignIconUnicode = _iconProvider.AdjustedTime;
                    description = _localizationService.Translate("HasAdjustedTimes");
                    break;
                case DutyIcon.INCHARGE:
                    materialDesignIconUnicode = _iconProvider.InCharge;
                    description = _localizationService.Translate("InCharge");
                    break;
                case DutyIcon.SUPERVISED:
                    materialDesignIconUnicode = _iconProvider.Supervised;
                    description = _localizationService.Translate("Supervised");
                    break;
                case DutyIcon.DETACHED:
                    materialDesignIconUnicode = _iconProvider.Detached;
                    description = _localizationService.Translate("Detached");
                    break;
                case DutyIcon.APPROVALCHANGE:
                    materialDesignIconUnicode = _iconProvider.ApprovalChange;
                    description = _localizationService.Translate("ChangePostApproval");
                    break;
                case DutyIcon.SWAPPED:
                    materialDesignIconUnicode = _iconProvider.Swapped;
                    description = _localizationService.Translate("PendingSwapApproval");
                    break;
                case DutyIcon.HASALLOWANCE:
                    materialDesignIconUnicode = _iconProvider.HasAllowance;
                    description = _localizationService.Translate("AllowanceAssigned");
                    break;
                case DutyIcon.DUTYBLOCK:
                    materialDesignIconUnicode = _iconProvider.BlockDuty;
                    description = _localizationService.Translate("BlockDuty");
                    break;
                case DutyIcon.TIMESHEETADDED:
                    materialDesignIconUnicode = _iconProvider.TimeSheetAdded;
                    description = _localizationService.Translate("TimesheetAdded");
                    break;
                case DutyIcon.FINALISED:
                    materialDesignIconUnicode = _iconProvider.Finalised;
                    description = _localizationService.Translate("Finalised");
                    break;
                case DutyIcon.HASOVERTIME:
                    materialDesignIconUnicode = _iconProvider.HasOvertime;
                    description = _localizationService.Translate("HasOvertime");
                    break;
                case DutyIcon.HASPAYFLAGS:
                    materialDesignIconUnicode = _iconProvider.HasPayFlags;
                    description = _localizationService.Translate("HasPayFlags");
                    break;
                case DutyIcon.SUBMITTED:
                    materialDesignIconUnicode = _iconProvider.Submitted;
                    description = _localizationService.Translate("Submitted");
                    break;
                case DutyIcon.UNLOCKED:
                    materialDesignIconUnicode = _iconProvider.Unlocked;
                    description = _localizationService.Translate("Unlocked");
                    break;
                case DutyIcon.ALTERNATE:
                    materialDesignIconUnicode = _iconProvider.Alternate;
                    description = _localizationService.Translate("Alternate");
                    break;
                // REQUESTCANCELLED and REQUESTDENIED share the RequestDutyDeclined glyph and
                // differ only in their translated text.
                case DutyIcon.REQUESTCANCELLED:
                    materialDesignIconUnicode = _iconProvider.RequestDutyDeclined;
                    description = _localizationService.Translate("RequestCancelled");
                    break;
                case DutyIcon.ACKNOWLEDGED:
                    materialDesignIconUnicode = _iconProvider.Acknowledged;
                    description = _localizationService.Translate("Acknowledged");
                    break;
                case DutyIcon.REQUESTDENIED:
                    materialDesignIconUnicode = _iconProvider.RequestDutyDeclined;
                    description = _localizationService.Translate("RequestDeclined");
                    break;
                case DutyIcon.REQUESTAPPROVED:
                    materialDesignIconUnicode = _iconProvider.RequestApproved;
                    description = _localizationService.Translate("RequestApproved");
                    break;
                case DutyIcon.GRADEOVERRIDE:
                    materialDesignIconUnicode = _iconProvider.Grade;
                    description = _localizationService.Translate("HasGradeOverride");
                    break;
                case DutyIcon.DUTYCANCELLED:
                    materialDesignIconUnicode = _iconProvider.CancelledDuty;
                    description = _localizationService.Translate("CancelledDuty");
                    break;
                case DutyIcon.REQUESTPENDING:
                    materialDesignIconUnicode = _iconProvider.RequestPending;
                    description = _localizationService.Translate("RequestPending");
                    break;
                case DutyIcon.DIFFERENTPOSTING:
                    materialDesignIconUnicode = _iconProvider.DifferentPosting;
                    description = _localizationService.Translate("DifferentPosting");
                    break;
                // Shares the "OnCall" text with ONCALL but shows its own CallOuts glyph.
                case DutyIcon.CALLOUTS:
                    materialDesignIconUnicode = _iconProvider.CallOuts;
                    description = _localizationService.Translate("OnCall");
                    break;
                // Reuses the ADJUSTEDTIME glyph with different text;
                // SetAdditionalDutyIconKeyDescription also switches ADJUSTEDTIME keys of bank
                // duties to this same "DutyAlteredTimes" text.
                case DutyIcon.ONCALLDUTYALTEREDTIMES:
                    materialDesignIconUnicode = _iconProvider.AdjustedTime;
                    description = _localizationService.Translate("DutyAlteredTimes");
                    break;
                case DutyIcon.EXTENDEDTIME:
                    materialDesignIconUnicode = _iconProvider.ExtendedTime;
                    description = _localizationService.Translate("ExtendedTime");
                    break;
                case DutyIcon.EXPRESSEDINTEREST:
                    materialDesignIconUnicode = _iconProvider.Like;
                    description = _localizationService.Translate("ExpressedInterest");
                    break;
                case DutyIcon.PREFEREDPERSON:
                    materialDesignIconUnicode = _iconProvider.PreferedPerson;
                    description = _localizationService.Translate("PreferedPerson");
                    break;
                // Same Bank glyph as BANK with different text; MapBankDutyIcons chooses between
                // the two through a feature flag.
                case DutyIcon.LOCUM:
                    materialDesignIconUnicode = _iconProvider.Bank;
                    description = _localizationService.Translate("LocumDuty");
                    break;
                // Shares the "Supervised" text with SUPERVISED but shows the TwoPeople glyph; this
                // is the value that the supervisor checks in SetDutyIcons and SetActivityIcons
                // add.
                case DutyIcon.SUPERVISOR:
                    materialDesignIconUnicode = _iconProvider.TwoPeople;
                    description = _localizationService.Translate("Supervised");
                    break;
                case DutyIcon.PRIORITYREQUEST:
                    materialDesignIconUnicode = _iconProvider.PriorityRequest;
                    description = _localizationService.Translate("PriorityRequest");
                    break;
                default:
                    // Any value without a case above ends here. Enum.Parse also accepts numeric
                    // strings such as "999", which become undefined DutyIcon values, so
                    // GetDutyIconKeys can throw here even after parsing succeeds.
                    throw new ArgumentOutOfRangeException(nameof(icon), icon, null);
            }

            return new IconKey(materialDesignIconUnicode, description, icon);
        }

        /// <summary>
        /// Only Agency gets content, the same glyph and text as DutyIcon.AGENCY; every other
        /// fulfilment type returns a key with empty glyph and description. The key is built from
        /// the FulfillmentType value rather than a DutyIcon.
        /// </summary>
        public IconKey GetFulFillmentIconKey(FulfillmentType icon)
        {
            string materialDesignIconUnicode;
            string description;

            if (icon == FulfillmentType.Agency)
            {
                materialDesignIconUnicode = _iconProvider.AgencyDuty;
                description = _localizationService.Translate("AgencyDuty");
            }
            else
            {
                materialDesignIconUnicode = "";
                description = "";
            }


            return new IconKey(materialDesignIconUnicode, description, icon);
        }

        /// <summary>
        /// Non-effective counterpart of GetDutyIconKey. Unlike it, an unlisted value falls to the
        /// default and yields empty strings instead of throwing.
        /// </summary>
        public IconKey GetNonEffectiveIconKey(NonEffectiveIcon icon)
        {
            string materialDesignIconUnicode;
            string description;

            switch (icon)
            {
                case NonEffectiveIcon.NOTES:
                    materialDesignIconUnicode = _iconProvider.Notes;
                    description = _localizationService.Translate("HasNotes");
                    break;
                case NonEffectiveIcon.REQUESTED:
                    materialDesignIconUnicode = _iconProvider.Request;
                    description = _localizationService.Translate("AwaitingApproval");
                    break;
                case NonEffectiveIcon.APPROVED:
                    materialDesignIconUnicode = _iconProvider.RequestApproved;
                    description = _localizationService.Translate("Approved");
                    break;
                case NonEffectiveIcon.FULLYFINALISED:
                    materialDesignIconUnicode = _iconProvider.Finalised;
                    description = _localizationService.Translate("Finalised");
                    break;
                case NonEffectiveIcon.FULLYFINALISEDPARTSUBMITTED:
                    materialDesignIconUnicode = _iconProvider.FullyFinalisedPartSubmitted;
                    description = _localizationService.Translate("FullyFinalisedPartSubmitted");
                    break;
                case NonEffectiveIcon.PARTFINALISEDPARTSUBMITTED:
                    materialDesignIconUnicode = _iconProvider.PartFinalisedPartSubmitted;
                    description = _localizationService.Translate("PartFinalisedPartSubmitted");
                    break;
                case NonEffectiveIcon.PARTFINALISED:
                    materialDesignIconUnicode = _iconProvider.PartFinalised;
                    description = _localizationService.Translate("PartFinalised"); 
                    break;
                // PARTSUBMITTED reuses both the glyph and the text of PARTFINALISEDPARTSUBMITTED,
                // so the two keys look the same and differ only in their stored enum value.
                case NonEffectiveIcon.PARTSUBMITTED:
                    materialDesignIconUnicode = _iconProvider.PartFinalisedPartSubmitted;
                    description = _localizationService.Translate("PartFinalisedPartSubmitted");
                    break;
                case NonEffectiveIcon.UNLOCKED:
                    materialDesignIconUnicode = _iconProvider.Unlocked;
                    description = _localizationService.Translate("Unlocked");
                    break;
                // FULLYSUBMITTED is shown with the same Submitted glyph and text used for
                // submitted duties.
                case NonEffectiveIcon.FULLYSUBMITTED:
                    materialDesignIconUnicode = _iconProvider.Submitted;
                    description = _localizationService.Translate("Submitted");
                    break;
                default:
                    materialDesignIconUnicode = "";
                    description = "";
                    break;
            }

            return new IconKey(materialDesignIconUnicode, description, icon);
        }

        /// <summary>
        /// Returns a key for each LeaveIcons value handled here and null for any other value, so
        /// callers outside GetLeaveIconKeys must handle null. The future and past variants of
        /// requested and rejected produce the same glyph and text and differ only by the stored
        /// enum value.
        /// </summary>
        public LeaveIconKey GetLeaveIconKey(LeaveIcons icon)
        {
            switch (icon)
            {
                case LeaveIcons.RequestedForFuture:
                    return new LeaveIconKey(_iconProvider.Request, _localizationService.Translate("Requested"),
                        LeaveIcons.RequestedForFuture);
                case LeaveIcons.RejectedForFuture:
                    return new LeaveIconKey(_iconProvider.RequestDenied, _localizationService.Translate("Rejected"),
                        LeaveIcons.RejectedForFuture);
                case LeaveIcons.RequestedForPast:
                    return new LeaveIconKey(_iconProvider.Request, _localizationService.Translate("Requested"),
                        LeaveIcons.RequestedForPast);
                case LeaveIcons.RejectedForPast:
                    return new LeaveIconKey(_iconProvider.RequestDenied, _localizationService.Translate("Rejected"),
                        LeaveIcons.RejectedForPast);
                case LeaveIcons.Approved:
                    return new LeaveIconKey(_iconProvider.RequestApproved, _localizationService.Translate("Approved"),
                        LeaveIcons.Approved);
                case LeaveIcons.Notes:
                    return new LeaveIconKey(_iconProvider.Notes, _localizationService.Translate("HasNotes"),
                        LeaveIcons.Notes);
                // Only the HasWarnings key sets IsWarning; WarningViolation, though it also shows
                // a warning glyph, leaves the flag at its default.
                case LeaveIcons.HasWarnings:
                    return new LeaveIconKey(_iconProvider.Warning, _localizationService.Translate("HasWarnings"),
                        LeaveIcons.HasWarnings){IsWarning = true};
                // GetLeaveIconKeys never asks for WarningViolation, so this case is reached only
                // by calling this method directly.
                case LeaveIcons.WarningViolation:
                    return new LeaveIconKey(_iconProvider.WarningViolationMark, _localizationService.Translate("Warnings"),
                        LeaveIcons.WarningViolation);
                case LeaveIcons.PartFinalised:
                    return new LeaveIconKey(_iconProvider.PartFinalised, _localizationService.Translate("PartFinalised"),
                        LeaveIcons.PartFinalised);
                case LeaveIcons.FullyFinalised:
                    return new LeaveIconKey(_iconProvider.Finalised, _localizationService.Translate("Finalised"),
                        LeaveIcons.FullyFinalised);
                case LeaveIcons.PartFinalisedPartSubmitted:
                    return new LeaveIconKey(_iconProvider.PartFinalisedPartSubmitted,
                        _localizationService.Translate("PartFinalisedPartSubmitted"),
                        LeaveIcons.PartFinalisedPartSubmitted);
                case LeaveIcons.FullyFinalisedPartSubmitted:
                    return new LeaveIconKey(_iconProvider.FullyFinalisedPartSubmitted,
                        _localizationService.Translate("FullyFinalisedPartSubmitted"),
                        LeaveIcons.FullyFinalisedPartSubmitted);
                case LeaveIcons.FullySubmitted:
                    return new LeaveIconKey(_iconProvider.Submitted, _localizationService.Translate("Submitted"),
                        LeaveIcons.FullySubmitted);
                case LeaveIcons.Unlocked:
                    return new LeaveIconKey(_iconProvider.Unlocked, _localizationService.Translate("Unlocked"),
                        LeaveIcons.Unlocked);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Walks the keys already in duty.DutyIcons and adjusts them from other fields of the duty,
        /// so it must run after DutyIcons is assigned. It changes texts and glyphs in place and may
        /// set HasAdjustedTimes and PayFlagIconText on the duty. Keys that match none of the checks
        /// are left unchanged.
        /// </summary>
        public void SetAdditionalDutyIconKeyDescription(DutyModel duty)
        {
            foreach (var icon in duty.DutyIcons)
            {
                //cancelled Duties
                if (icon.DutyIcon == DutyIcon.DUTYCANCELLED && duty.IsCancelled &&
                    !string.IsNullOrWhiteSpace(duty.CancelReason))
                {
                    // Appends the reason in brackets, for example "Cancelled" with reason
                    // "Sickness" becomes "Cancelled (Sickness)"; a blank reason leaves the text
                    // unchanged. Each call appends again, so running this twice on the same keys
                    // gives the reason twice.
                    icon.Key = $"{icon.Key} ({duty.CancelReason})";
                }

                //grade
                if (icon.DutyIcon == DutyIcon.GRADEOVERRIDE && duty.HasGradeOverride &&
                    !string.IsNullOrWhiteSpace(duty.PayGradeOverride))
                {
                    // Appends the grade after a colon, for example "Grade" with override "B6"
                    // becomes "Grade: B6"; the same repeat rule applies.
                    icon.Key = $"{icon.Key}: {duty.PayGradeOverride}";
                }

                //payflags
                if (icon.DutyIcon == DutyIcon.HASPAYFLAGS && duty.HasPayFlags)
                {
                    // Builds the pay-flag display from the key's current glyph and a new list made
                    // from PayFlags; a null PayFlags gives a null list here.
                    duty.PayFlagIconText = new PayFlagIconText(icon.Icon, duty.PayFlags?.ToList());
                }

                if (icon.DutyIcon == DutyIcon.ADJUSTEDTIME)
                {
                    // Keeps HasAdjustedTimes in step with the icon list, so after this runs any
                    // duty whose DutyIcons contain ADJUSTEDTIME reports adjusted times.
                    duty.HasAdjustedTimes = true;
                }

                //Duty modified
                if (icon.DutyIcon == DutyIcon.ADJUSTEDTIME && duty.IsBankDuty)
                {
                    // For bank duties the whole text is replaced rather than extended, so this key
                    // then reads the same as ONCALLDUTYALTEREDTIMES.
                    icon.Key = _localizationService.Translate("DutyAlteredTimes");
                }

                //Timesheet added with times that differ from the plan
                if (icon.DutyIcon == DutyIcon.TIMESHEETADDED && duty.PlannedTimesDiffer)
                {
                    // Replaces both text and glyph, so this key no longer shows the plain
                    // TimeSheetAdded glyph.
                    icon.Key = _localizationService.Translate("TimeSheetAddedModified");
                    icon.Icon = _iconProvider.TimeSheetAddedModified;
                }
            }
        }

        /// <summary>
        /// Appends a DIFFERENTPOSTING key to the existing collection without re-sorting it or
        /// checking for one already present. SetDutyIcons adds the same key under the same
        /// condition, so calling both gives two of them.
        /// </summary>
        public void SetAdditionalIconsBasedOnDuty(DutyModel duty)
        {
            if (duty.RosterWardDifferentFromHomeWard)
            {
                duty.DutyIcons.Add(GetDutyIconKey(DutyIcon.DIFFERENTPOSTING));
            }
        }

        /// <summary>
        /// Derives the full set of duty icons from the duty's state, sorts it, replaces DutyIcons
        /// and then runs SetAdditionalDutyIconKeyDescription over it. It also sets IsFinalised,
        /// IsSubmitted, IsUnlocked and IsOnCall, but only ever to true, so flags set by an earlier
        /// call stay set. Because the final sort is stable, the add order below matters only among
        /// keys with equal DutyIcon values.
        /// </summary>
        public void SetDutyIcons(DutyModel duty)
        {
            var icons = new List<IconKey>();

            //Requests - do this first, otherwise callin bank duties can be marked as requests (when they are not) which cause styling problems with AGENCY icon
            switch (duty.DutyRequestStatus)
            {
                case DutyRequestStatus.Requested:
                    icons.Add(GetDutyIconKey(DutyIcon.REQUESTPENDING));
                    break;
                // An Accepted request adds REQUEST, and the IsRequest check further down adds
                // REQUEST again, so a duty with both gives two identical keys.
                case DutyRequestStatus.Accepted:
                    icons.Add(GetDutyIconKey(DutyIcon.REQUEST));
                    break;
                case DutyRequestStatus.AutoAccepted:
                    icons.Add(GetDutyIconKey(DutyIcon.REQUESTAPPROVED));
                    break;
                // Rejected, Declined and DeclinedByAlternate all show REQUESTDENIED; any status
                // not listed adds no request icon.
                case DutyRequestStatus.Rejected:
                    icons.Add(GetDutyIconKey(DutyIcon.REQUESTDENIED));
                    break;
                case DutyRequestStatus.Declined:
                case DutyRequestStatus.DeclinedByAlternate:
                    icons.Add(GetDutyIconKey(DutyIcon.REQUESTDENIED));
                    break;
            }

            //Timesheet payroll status
            switch (duty.TimeshetPayrollState)
            {
                // The Approved payroll state is shown as finalised; each of the three states sets
                // its own flag, and any other state adds no icon and sets no flag.
                case TimesheetPayrollState.Approved:
                    duty.IsFinalised = true;
                    icons.Add(GetDutyIconKey(DutyIcon.FINALISED));
                    break;
                case TimesheetPayrollState.Submitted:
                    duty.IsSubmitted = true;
                    icons.Add(GetDutyIconKey(DutyIcon.SUBMITTED));
                    break;
                case TimesheetPayrollState.Unlocked:
                    duty.IsUnlocked = true;
                    icons.Add(GetDutyIconKey(DutyIcon.UNLOCKED));
                    break;
            }
            
            //On Call Shifts
            if (duty.ShiftType == ShiftType.OnCall)
            {
                // The flag is set only for OnCall shifts and is never cleared here.
                duty.IsOnCall = true;
                icons.Add(GetDutyIconKey(DutyIcon.ONCALL));
            }

            //Timesheet Added
            if (duty.AssignmentConfirmationState == AssignmentConfirmationState.EmployeeConfirmed ||
                duty.AssignmentConfirmationState == AssignmentConfirmationState.BankConfirmed)
            {
                // Either confirmation state adds the timesheet key, which
                // SetAdditionalDutyIconKeyDescription later switches to the modified variant when
                // PlannedTimesDiffer is set.
                icons.Add(GetDutyIconKey(DutyIcon.TIMESHEETADDED));
            }

            //Changed after roster approval
            if (duty.HasChangedPostRosterApproval)
            {
                icons.Add(GetDutyIconKey(DutyIcon.APPROVALCHANGE));
            }

            //Posted elsewhere
            if (duty.RosterWardDifferentFromHomeWard)
            {
                icons.Add(GetDutyIconKey(DutyIcon.DIFFERENTPOSTING));
            }

            //Adjusted Times
            if (duty.HasAdjustedTimes)
            {
                // HasAdjustedTimes is read here, before SetAdditionalDutyIconKeyDescription can
                // set it, so the flag must already be true on input for this key to appear.
                icons.Add(GetDutyIconKey(DutyIcon.ADJUSTEDTIME));
            }

            //Grade Override
            if (duty.HasGradeOverride)
            {
                icons.Add(GetDutyIconKey(DutyIcon.GRADEOVERRIDE));
            }

            //Has notes
            if (duty.HasNotes)
            {
                // The three note sources share one NOTES key; the else-if chain adds it at most
                // once even when several sources are present.
                icons.Add(GetDutyIconKey(DutyIcon.NOTES));
            }
            else if (!string.IsNullOrEmpty(duty.UnitBankNote))
            {
                icons.Add(GetDutyIconKey(DutyIcon.NOTES));
            }
            else if (duty.HasActivityNotes)
            {
                icons.Add(GetDutyIconKey(DutyIcon.NOTES));
            }

            //Has Allowances
            if (duty.HasAllowances)
            {
                icons.Add(GetDutyIconKey(DutyIcon.HASALLOWANCE));
            }

            //Has Overtime
            if (duty.HasOvertime)
            {
                icons.Add(GetDutyIconKey(DutyIcon.HASOVERTIME));
            }

            //Has Payflags
            if (duty.HasPayFlags)
            {
                icons.Add(GetDutyIconKey(DutyIcon.HASPAYFLAGS));
            }

            //Is Detached
            if (duty.IsDetached)
            {
                icons.Add(GetDutyIconKey(DutyIcon.DETACHED));
            }

           

            //In charge
            if (duty.InCharge)
            {
                icons.Add(GetDutyIconKey(DutyIcon.INCHARGE));
            }

            //Is a request
            if (duty.IsRequest)
            {
                icons.Add(GetDutyIconKey(DutyIcon.REQUEST));
            }

            //Is cancelled
            if (duty.IsCancelled)
            {
                icons.Add(GetDutyIconKey(DutyIcon.DUTYCANCELLED));
            }

            //Is part of a duty block
            if (duty.IsPartOfBlock)
            {
                icons.Add(GetDutyIconKey(DutyIcon.DUTYBLOCK));
            }

            //Is a bank duty
            if (duty.IsBankDuty)
            {
                // The bank, agency and collaborative checks are independent, so one duty can show
                // more than one of these keys.
                icons.Add(GetDutyIconKey(DutyIcon.BANK));
            }

            //Is agency duty
            if (duty.IsAgencyDuty)
            {
                icons.Add(GetDutyIconKey(DutyIcon.AGENCY));
            }

            if (duty.IsCollaborativeBankDuty)
            {
                icons.Add(GetDutyIconKey(DutyIcon.COLLABORATIVEBANK));
            }

            //Swap
            if (duty.HasActiveSwapRequest)
            {
                icons.Add(GetDutyIconKey(DutyIcon.SWAPPED));
            }

            //Supervisor
            if (duty.HasSupervisor || (duty.SupervisingResources != null && duty.SupervisingResources.Count > 0))
            {
                // The key appears when HasSupervisor is set or SupervisingResources has at least
                // one entry; a null list counts as empty.
                icons.Add(GetDutyIconKey(DutyIcon.SUPERVISOR));
            }

            //Priority
            if (duty.IsPriority)
            {
                icons.Add(GetDutyIconKey(DutyIcon.PRIORITYREQUEST));
            }

            //apply icons
            duty.DutyIcons = new System.Collections.ObjectModel.ObservableCollection<IconKey>(icons.OrderBy(x => x.DutyIcon)); ;
            // Must follow the assignment above because it walks duty.DutyIcons. Running it first
            // would edit the previous icon set, which the assignment then discards.
            SetAdditionalDutyIconKeyDescription(duty);
        }

        /// <summary>
        /// Builds the icon set for a non-effective entry (notes, then a status icon, then a
        /// payroll-state icon), sorts it and stores it on DutyIcons. A Cancelled status adds
        /// nothing here, unlike in GetLeaveIconKeys. Like SetDutyIcons, it only ever sets its flags
        /// to true.
        /// </summary>
        public void SetNonEffectiveIcons(INonEffectiveForPerson nonEffective)
        {
            var icons = new List<IconKey>();

            //notes
            if (nonEffective.HasNotes)
            {
                icons.Add(GetNonEffectiveIconKey(NonEffectiveIcon.NOTES));
            }

            switch (nonEffective.NonEffectiveStatus)
            {
                // Only the Requested status sets IsRequest; Approved adds an icon without setting
                // any flag.
                case NonEffectiveStatus.Requested:
                    nonEffective.IsRequest = true;
                    icons.Add(GetNonEffectiveIconKey(NonEffectiveIcon.REQUESTED));
                    break;
                case NonEffectiveStatus.Approved:
                    icons.Add(GetNonEffectiveIconKey(NonEffectiveIcon.APPROVED));
                    break;
            }

            switch (nonEffective.NonEffectivePayrollState)
            {
                // At most one payroll state matches, and each sets its own flag alongside its
                // icon; any other state adds neither.
                case NonEffectivePayrollState.PartFinalised:
                    nonEffective.IsPartFinalised = true;
                    icons.Add(GetNonEffectiveIconKey(NonEffectiveIcon.PARTFINALISED));
                    break;
                case NonEffectivePayrollState.FullyFinalised:
                    nonEffective.IsFullyFinalised = true;
                    icons.Add(GetNonEffectiveIconKey(NonEffectiveIcon.FULLYFINALISED));
                    break;
                case NonEffectivePayrollState.PartFinalisedPartSubmitted:
                    nonEffective.IsPartFinalisedPartSubmitted = true;
                    icons.Add(GetNonEffectiveIconKey(NonEffectiveIcon.PARTFINALISEDPARTSUBMITTED));
                    break;
                case NonEffectivePayrollState.FullyFinalisedPartSubmitted:
                    nonEffective.IsFullyFinalisedPartSubmitted = true;
                    icons.Add(GetNonEffectiveIconKey(NonEffectiveIcon.FULLYFINALISEDPARTSUBMITTED));
                    break;
                case NonEffectivePayrollState.FullySubmitted:
                    nonEffective.IsFullySubmitted = true;
                    icons.Add(GetNonEffectiveIconKey(NonEffectiveIcon.FULLYSUBMITTED));
                    break;
                case NonEffectivePayrollState.Unlocked:
                    nonEffective.IsUnlocked = true;
                    icons.Add(GetNonEffectiveIconKey(NonEffectiveIcon.UNLOCKED));
                    break;
            }

            //apply icons
            nonEffective.DutyIcons = new System.Collections.ObjectModel.ObservableCollection<IconKey>(icons.OrderBy(x => x.DutyIcon));
            // The description pass takes a DutyModel, so it runs only when the entry is the
            // concrete NonEffectiveForPerson type; other implementations of the interface keep
            // their keys as built.
            if (nonEffective is NonEffectiveForPerson nonEffectiveForPerson)
                SetAdditionalDutyIconKeyDescription(nonEffectiveForPerson);
        }

        /// <summary>
        /// Returns an empty list for a null duty. Keys are added in a fixed order and not sorted:
        /// call-outs, altered times, then extended time.
        /// </summary>
        public IEnumerable<IconKey> MapOnCallDutyIcons(OnCallDuty duty)
        {
            var icons = new List<IconKey>();

            if (duty == null) return icons;

            //callouts
            if (duty.NumCallOuts > 0)
            {
                icons.Add(GetDutyIconKey(DutyIcon.CALLOUTS));
            }
            if (duty.PlannedTimesDiffer)
            {
                icons.Add(GetDutyIconKey(DutyIcon.ONCALLDUTYALTEREDTIMES));
            }
            if (duty.ExtendedTime)
            {
                icons.Add(GetDutyIconKey(DutyIcon.EXTENDEDTIME));
            }

            return icons;
        }

        /// <summary>
        /// Returns keys in the order they are added, unsorted. The DUTYBLOCK key is built directly
        /// so that it reads "PartOfABlock" instead of GetDutyIconKey's "BlockDuty" text, while
        /// keeping the same glyph and enum value.
        /// </summary>
        public IEnumerable<IconKey> MapBankDutyIcons(BankDuty duty, AppFeatures appFeatures)
        {

            var icons = new List<IconKey>();

            //Part of a block?
            if (duty.IsPartOfBlock)
            {
                icons.Add(new IconKey(_iconProvider.BlockDuty, _localizationService.Translate("PartOfABlock"),
                    DutyIcon.DUTYBLOCK));
            }

            //has an expressed interest for current user
            if (duty.HasExpressedInterestsForPerson)
                icons.Add(GetDutyIconKey(DutyIcon.EXPRESSEDINTEREST));

            //is the user on the preffered staff list
            if (duty.IsPreferred)
                icons.Add(GetDutyIconKey(DutyIcon.PREFEREDPERSON));

            //has notes or duty or bank notes
            if (duty.HasDutyOrBankNote)
                icons.Add(GetDutyIconKey(DutyIcon.NOTES));

            //is agency duty
            if (duty.FulfillmentType == FulfillmentType.Agency)
            {
                // Built from FulfillmentType through GetFulFillmentIconKey rather than from
                // DutyIcon.AGENCY, though it shows the same glyph and text.
                icons.Add(GetFulFillmentIconKey(FulfillmentType.Agency));
            }

            if (duty.FulfillmentType == FulfillmentType.Bank)
            {
                // With the feature enabled the key is LOCUM, otherwise BANK; a null appFeatures or
                // a null feature entry falls to BANK. Both show the Bank glyph and differ only in
                // text.
                if (appFeatures?.AlternativeLogoOnLogin?.IsEnabled == true)
                    icons.Add(GetDutyIconKey(DutyIcon.LOCUM));
                else
                    icons.Add(GetDutyIconKey(DutyIcon.BANK));
            }

            // Independent of FulfillmentType, so a bank or agency duty can also carry the
            // collaborative key.
            if (duty.DisplayAsCloudStaffDuty)
            {
                    icons.Add(GetDutyIconKey(DutyIcon.COLLABORATIVEBANK));
            }

            return icons;
        }

        /// <summary>
        /// Only the supervisor rule applies to activities; ActivityIcons is always replaced, with
        /// an empty collection when there is no supervisor.
        /// </summary>
        public void SetActivityIcons(Activity activity)
        {
            var icons = new List<IconKey>();

            //Supervisor
            if (activity.HasSupervisor || (activity.SupervisingResources != null && activity.SupervisingResources.Count > 0))
            {
                icons.Add(GetDutyIconKey(DutyIcon.SUPERVISOR));
            }

            //apply icons
            activity.ActivityIcons =
                new System.Collections.ObjectModel.ObservableCollection<IconKey>(icons.OrderBy(x => x.DutyIcon));
        }

        /// <summary>
        /// A null call-out yields an empty list, because both checks use ?. and compare with true.
        /// Notes come before cancelled, and the list is not sorted.
        /// </summary>
        public IEnumerable<IconKey> MapCallOutIcons(CallOut duty)
        {
            var icons = new List<IconKey>();

            //has notes or duty or bank notes
            if (duty?.HasNotes == true)
                icons.Add(GetDutyIconKey(DutyIcon.NOTES));

            // callOut cancelled
            if (duty?.IsCancelled == true)
            {
                icons.Add(GetDutyIconKey(DutyIcon.DUTYCANCELLED));
            }

            return icons;
        }
    }
}
