/*
 * Converts roster records (duty assignments, duty requests, non-effective periods, availabilities
 * and public holidays) into the person-level roster item models used for display. The list methods
 * turn a null input into an empty list and run every element through a per-item mapper. The
 * per-item mappers return an empty model for a null record and pick the model type from the
 * record's state: cancelled or assigned for duties, denied or pending for requests. Lookups for
 * shift type, requirement type, request status and non-effective status go to the common roster
 * mapper, and icons are attached last through the icon mapper once the model's other fields are
 * filled.
 */
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Helper;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Personal;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using AppFeatures = Loop.Core.Features.AppFeatures;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public partial class DutyMapper : IDutyMapper
    {
        /// <summary>
        /// Each element goes through MapAssignedDuty; a null input list gives an empty list rather
        /// than null, so callers can enumerate the result directly.
        /// </summary>
        public List<AssignedDutyForPerson> MapAssignedDuties(IList<SolveZoDutyAssignmentsODataSolveZoDutyAssignmentsODataV1> assignedDuties)
        {
            return assignedDuties?.Select(MapAssignedDuty)?.ToList() ?? new List<AssignedDutyForPerson>();
        }

        /// <summary>
        /// A null input gives an empty list; otherwise there is one NonEffectiveForPerson per
        /// element, in input order.
        /// </summary>
        public List<NonEffectiveForPerson> MapNonEffective(IList<SolveZoNonEffectivesODataSolveZoNonEffectivesODataV1> nonEffective)
        {
            return nonEffective?.Select(MapNonEffectiveForPerson)?.ToList() ?? new List<NonEffectiveForPerson>();
        }

        /// <summary>
        /// Same null-to-empty rule as the other list mappers, with each element passed to
        /// MapCancelledAssignmentForPerson.
        /// </summary>
        public List<CancelledAssignmentForPerson> MapCancelledAssignments(IList<SolveZoDutyAssignmentsODataSolveZoDutyAssignmentsODataV1> cancelledAssignments)
        {
            return cancelledAssignments?.Select(MapCancelledAssignmentForPerson)?.ToList() ?? new List<CancelledAssignmentForPerson>();
        }

        /// <summary>
        /// Denied requests are mapped one by one through MapCancelledDutyRequest; a null input
        /// yields an empty list.
        /// </summary>
        public List<DeniedRequestForPerson> MapDeniedRequests(IList<SolveZoDutyRequestsODataSolveZoDutyRequestsODataV1> deniedDutyRequests)
        {
            return deniedDutyRequests?.Select(MapCancelledDutyRequest)?.ToList() ?? new List<DeniedRequestForPerson>();
        }

        /// <summary>
        /// The result mixes DeniedRequestForPerson and DutyRequestForPerson items, because
        /// MapDutyRequest chooses the type from each request's status.
        /// </summary>
        public IEnumerable<IRosterItem> MapDutyRequestForPerson(IList<LoopDutyRequest> dutyRequests)
        {
            return dutyRequests?.Select(MapDutyRequest)?.ToList() ?? new List<IRosterItem>();
        }

        /// <summary>
        /// A null input yields an empty list; each element is mapped through MapAvailability.
        /// </summary>
        public List<AvailabilityForPerson> MapAvailabilities(IList<SolveZoAvailabilitiesODataSolveZoAvailabilitiesV1> availabilities)
        {
            return availabilities?.Select(MapAvailability)?.ToList() ?? new List<AvailabilityForPerson>();
        }

        /// <summary>
        /// Shares its input type with MapAvailabilities but maps each element through
        /// MapUnAavailability instead; a null input yields an empty list.
        /// </summary>
        public List<UnAvailabilityForPerson> MapUnAvailabilities(IList<SolveZoAvailabilitiesODataSolveZoAvailabilitiesV1> unAvailabilities)
        {
            return unAvailabilities?.Select(MapUnAavailability)?.ToList() ?? new List<UnAvailabilityForPerson>();
        }

        /// <summary>
        /// Id is taken from HolidayName, so two holidays with the same name get the same Id. Date,
        /// StartDate and EndDate all come from parsing the same HolidayDate string with the current
        /// culture, so each holiday is a single instant rather than a range.
        /// </summary>
        public List<PublicHoliday> MapPublicHolidays(IList<SolveZoPublicHolidaySolveZoPublicHolidayV1> solveZoPublicHolidays)
        {
            List<PublicHoliday> list = solveZoPublicHolidays?.Select(publicHoliday => new PublicHoliday
            {
                Id = publicHoliday?.HolidayName,
                HolidayName = publicHoliday?.HolidayName,
                Date = System.DateTime.Parse(publicHoliday?.HolidayDate),
                StartDate = System.DateTime.Parse(publicHoliday?.HolidayDate),
                EndDate = System.DateTime.Parse(publicHoliday?.HolidayDate),
            })?.ToList();
            // The null-conditional chain leaves list null only when the input list is null, which
            // becomes an empty list here.
            return list ?? new List<PublicHoliday>();
        }

        /// <summary>
        /// Returns a CancelledAssignmentForPerson when IsCancelled is true, and an
        /// AssignedDutyForPerson otherwise. mapLocation controls whether the unit and location
        /// details are exposed. appFeatures is read only when working out whether a bank or agency
        /// booking can be cancelled.
        /// </summary>
        public IRosterItem MapAssignedDuty(LoopDutyAssignmentsLoopDutyAssignment dutyAssignment, AppFeatures appFeatures, bool mapLocation = true)
        {
            // A null record gives an empty assigned duty, not null, so list mapping never yields
            // null items.
            if (dutyAssignment == null)
            {
                return new AssignedDutyForPerson();
            }
            // A failed parse of a null or unrecognised Fulfillment leaves dutyType at the enum's
            // default value, so neither the agency nor the bank flag is set.
            System.Enum.TryParse(dutyAssignment.Fulfillment, out FulfillmentType dutyType);
            System.Enum.TryParse(dutyAssignment.PayrollState, out TimesheetPayrollState timesheetPayrollState);
            // A blank PayrollState is set to Unknown explicitly. A non-blank value that fails to
            // parse keeps the default from TryParse.
            if (string.IsNullOrWhiteSpace(dutyAssignment.PayrollState))
            {
                timesheetPayrollState = TimesheetPayrollState.Unknown;
            }
            // A null IsCancelled counts as not cancelled.
            if (dutyAssignment.IsCancelled.GetValueOrDefault())
            {
                // The cancelled model leaves out the payroll, timesheet, swap, supervisor and
                // location-detail fields of the assigned path. AssignmentUnit is always copied,
                // and mapLocation only sets its visibility. IsActivity is true when Activity.Id is
                // non-blank and not "0", or else when ActivityId has a value other than 0. For
                // example, no Activity and ActivityId 42 gives true, while ActivityId 0 gives
                // false. A missing ActualStart becomes DateTime.MinValue, so StartTime reads
                // "00:00".
                CancelledAssignmentForPerson cancelledAssignmentForPerson = new CancelledAssignmentForPerson
                {
                    Id = dutyAssignment.DutyAssignment?.Id ?? dutyAssignment.DutyAssignmentId.ToString(),
                    PostingId = dutyAssignment.PostingId,
                    ActivityId = dutyAssignment.Activity?.Id ?? (dutyAssignment.ActivityId.HasValue ? dutyAssignment.ActivityId.GetValueOrDefault().ToString() : null),
                    ActivityStatusName = dutyAssignment.ActivityStatusName,
                    IsActivity = !string.IsNullOrWhiteSpace(dutyAssignment.Activity?.Id) && (dutyAssignment.Activity?.Id != "0") || (!string.IsNullOrWhiteSpace(dutyAssignment.ActivityId.HasValue ? dutyAssignment.ActivityId.GetValueOrDefault().ToString() : null) && ((dutyAssignment.ActivityId.HasValue ? dutyAssignment.ActivityId.GetValueOrDefault().ToString() : null) != "0")),
                    Date = dutyAssignment.ActualStart.GetValueOrDefault().Date,
                    StartDate = dutyAssignment.ActualStart.GetValueOrDefault(),
                    EndDate = dutyAssignment.ActualEnd.GetValueOrDefault(),
                    StartTime = dutyAssignment.ActualStart.GetValueOrDefault().ToString("HH:mm"),
                    EndTime = dutyAssignment.ActualEnd.GetValueOrDefault().ToString("HH:mm"),
                    IsCancelled = true,
                    DutyType = DutyType.Unknown,
                    ShiftType = _rosterCommonMapper.GetShiftType(dutyAssignment.ShiftType),
                    ShiftColourOverrideStylistSuffix = dutyAssignment.ShiftColourOverrideStylistSuffix,
                    ResourceRequirementType = _rosterCommonMapper.GetResourceRequirementType(dutyAssignment.ResourceRequirementType),
                    ActivityName = dutyAssignment.ActivityName,
                    ActivityFullName = dutyAssignment.ActivityName,
                    ShiftName = dutyAssignment.ShiftName,
                    ShiftShortName = dutyAssignment.ShiftShortName,
                    HasAdjustedTimes = dutyAssignment.HasAdjustedTimes.GetValueOrDefault() == true,
                    IsAssignmentUnitVisible = mapLocation,
                    AssignmentUnit = dutyAssignment.PostOrgUnit,
                    OwningUnitShortName = dutyAssignment.OwningUnit,
                    ResourcingUnit = dutyAssignment.ResourcingUnit,
                    IsDetached = dutyAssignment.IsDetached.GetValueOrDefault(),
                    HasChangedPostRosterApproval = dutyAssignment.ChangedPostRosterApproval.GetValueOrDefault() == true,
                    IsAgencyDuty = dutyType == FulfillmentType.Agency,
                    IsBankDuty = dutyType == FulfillmentType.Bank,
                    IsCollaborativeBankDuty = dutyAssignment.IsCollaborativeBankDutyAssignment.GetValueOrDefault(),
                    BlockDutyId = dutyAssignment.DutyBlockReferenceNumber,
                    RestTimeInMinutes = dutyAssignment.RestTimeInMinutes,
                    IsPriority = dutyAssignment.HasPriorityRequest.GetValueOrDefault() == true,
                };
                // The duty-card unit name is computed from the model after it has been fully
                // initialised, and icons are set last, so both see the final field values.
                cancelledAssignmentForPerson.UnitNameForDutyCard = DutyHelper.GetUnitNameForDutyCard(cancelledAssignmentForPerson);
                _iconMapper.SetDutyIcons(cancelledAssignmentForPerson);
                return cancelledAssignmentForPerson;
            }
            // Shares the Id, activity, time and shift rules of the cancelled branch. Times use the
            // 24-hour "HH:mm" format, so a 19:30 start reads "19:30". CanCancelBooking holds the
            // feature flag's value only for a bank or agency duty whose ActualStart is later than
            // the local DateTime.Now. A bank duty starting tomorrow follows the flag, while one
            // that started an hour ago is always false.
            AssignedDutyForPerson assignedDutyForPerson = new AssignedDutyForPerson
            {
                Id = dutyAssignment.DutyAssignment?.Id ?? dutyAssignment.DutyAssignmentId.ToString(),
                PostingId = dutyAssignment.PostingId,
                ActivityId = dutyAssignment.Activity?.Id ?? (dutyAssignment.ActivityId.HasValue ? dutyAssignment.ActivityId.GetValueOrDefault().ToString() : null),
                ActivityStatusName = dutyAssignment.ActivityStatusName,
                IsActivity = !string.IsNullOrWhiteSpace(dutyAssignment.Activity?.Id) && (dutyAssignment.Activity?.Id != "0") || (!string.IsNullOrWhiteSpace(dutyAssignment.ActivityId.HasValue ? dutyAssignment.ActivityId.GetValueOrDefault().ToString() : null) && ((dutyAssignment.ActivityId.HasValue ? dutyAssignment.ActivityId.GetValueOrDefault().ToString() : null) != "0")),
                Date = dutyAssignment.ActualStart.GetValueOrDefault().Date,
                StartDate = dutyAssignment.ActualStart.GetValueOrDefault(),
                EndDate = dutyAssignment.ActualEnd.GetValueOrDefault(),
                StartTime = dutyAssignment.ActualStart.GetValueOrDefault().ToString("HH:mm"),
                EndTime = dutyAssignment.ActualEnd.GetValueOrDefault().ToString("HH:mm"),
                ResourceRequirementType = _rosterCommonMapper.GetResourceRequirementType(dutyAssignment.ResourceRequirementType),
                DutyType = DutyType.Unknown,
                ShiftType = _rosterCommonMapper.GetShiftType(dutyAssignment.ShiftType),
                ShiftColourOverrideStylistSuffix = dutyAssignment.ShiftColourOverrideStylistSuffix,
                ActivityName = dutyAssignment.ActivityName,
                ActivityFullName = dutyAssignment.ActivityName,
                ShiftName = dutyAssignment.ShiftName,
                ShiftShortName = dutyAssignment.ShiftShortName,
                HasAdjustedTimes = dutyAssignment.HasAdjustedTimes.GetValueOrDefault() == true,
                OwningUnitShortName = dutyAssignment.OwningUnit,
                ResourcingUnit = dutyAssignment.ResourcingUnit,
                IsDetached = dutyAssignment.IsDetached.GetValueOrDefault(),
                HasChangedPostRosterApproval = dutyAssignment.ChangedPostRosterApproval.GetValueOrDefault() == true,
                IsAgencyDuty = dutyType == FulfillmentType.Agency,
                IsBankDuty = dutyType == FulfillmentType.Bank,
                CanCancelBooking = (dutyType == FulfillmentType.Bank || dutyType == FulfillmentType.Agency) && dutyAssignment.ActualStart.GetValueOrDefault() > System.DateTime.Now ? appFeatures.EolWorkerCanCancelDuties.IsEnabled : false,
                IsCollaborativeBankDuty = dutyAssignment.IsCollaborativeBankDutyAssignment.GetValueOrDefault(),
                BlockDutyId = dutyAssignment.DutyBlockReferenceNumber,
                TimeshetPayrollState = timesheetPayrollState,
                PayrollState = dutyAssignment.PayrollState,
                IsEmployeeAddedWebTimesheet = dutyAssignment.IsEmployeeAddedWebTimesheet,
                LockVersion = dutyAssignment.LockVersion,
                RestTimeInMinutes = dutyAssignment.RestTimeInMinutes,
                IsPriority = dutyAssignment.HasPriorityRequest.GetValueOrDefault() == true,
                IsSwapEligible = dutyAssignment.IsSwapEligible.GetValueOrDefault(),
                HasActiveSwapRequest = dutyAssignment.HasActiveSwapRequest.GetValueOrDefault() == true,
            };
            // Without mapLocation, IsAssignmentUnitVisible, AssignmentUnit and
            // RosterLocationDetails keep the values set by the AssignedDutyForPerson constructor.
            if (mapLocation)
            {
                assignedDutyForPerson.IsAssignmentUnitVisible = true;
                assignedDutyForPerson.AssignmentUnit = dutyAssignment.PostOrgUnit;
                assignedDutyForPerson.RosterLocationDetails = _dutyLocationMapper.MapRosterLocationDetails(dutyAssignment.LocationDetails);
            }
            // Runs after the location block so the object passed in already has its AssignmentUnit
            // when mapLocation is true.
            assignedDutyForPerson.UnitNameForDutyCard = DutyHelper.GetUnitNameForDutyCard(assignedDutyForPerson);
            assignedDutyForPerson.GradeShortName = dutyAssignment?.AssignedPostingGradeShortName;
            // A supervisor is always attached, even with no SupervisorPersonDetails. In that case
            // every field is null and Name is a single space, because C# joins null strings as
            // empty.
            assignedDutyForPerson.PersonSupervisor = new Supervisor
            {
                Name = dutyAssignment?.SupervisorPersonDetails?.Forename + " " + dutyAssignment?.SupervisorPersonDetails?.Surname,
                GradeShortName = dutyAssignment?.SupervisorPersonDetails?.GradeShortName,
                LocationName = dutyAssignment?.SupervisorPersonDetails?.ActivityLocation,
                WorkTelephone = dutyAssignment?.SupervisorPersonDetails?.WorkTelephone,
                SupervisorPhoto = dutyAssignment?.SupervisorPersonDetails?.Photo?.PhotoData
            };
            // SupervisingResources is assigned only when at least one supervised person exists;
            // otherwise it keeps its constructor value.
            if (dutyAssignment.SupervisedPersonDetails != null && dutyAssignment.SupervisedPersonDetails.Count() > 0)
            {
                ObservableCollection<DutyResourceModel> duties = new ObservableCollection<DutyResourceModel>();
                foreach (var item in dutyAssignment.SupervisedPersonDetails)
                {
                    // Each supervised person becomes a resource flagged IsSupervising, with their
                    // photo data in ImageUrl and their work telephone as the contact number.
                    duties.Add(
                        new DutyResourceModel
                        {
                            FullName = item.Forename + " " + item.Surname,
                            Grade = item.GradeShortName,
                            LocationName = item.ActivityLocation,
                            ImageUrl = item.Photo?.PhotoData,
                            ContactTelephone = item.WorkTelephone,
                            IsSupervising = true,
                        });
                }
                assignedDutyForPerson.SupervisingResources = duties;
            }
            // Icons are set before the combined rest-time flags below are derived from HasRestTime
            // and IsTimesheet.
            _iconMapper.SetDutyIcons(assignedDutyForPerson);
            // The two flags split HasRestTime by timesheet state, so at most one of them is true
            // and both are false when there is no rest time.
            assignedDutyForPerson.HasRestTimeAndIsTimesheet = assignedDutyForPerson.HasRestTime && assignedDutyForPerson.IsTimesheet;
            assignedDutyForPerson.HasRestTimeAndIsNotTimesheet = assignedDutyForPerson.HasRestTime && !assignedDutyForPerson.IsTimesheet;
            return assignedDutyForPerson;
        }

        /// <summary>
        /// Rejected or Declined requests become a DeniedRequestForPerson; every other status,
        /// including unknown ones, becomes a pending DutyRequestForPerson. Icons are built here
        /// directly instead of through SetDutyIcons.
        /// </summary>
        public IRosterItem MapDutyRequest(LoopDutyRequest dutyRequest)
        {
            // A null request gives an empty pending-type model so that list mapping never contains
            // null.
            if (dutyRequest == null)
            {
                return new DutyRequestForPerson();
            }
            // The priority icon is added first, so a denied priority request shows the priority
            // icon before the denied icon.
            ObservableCollection<IconKey> iconKeys = new ObservableCollection<IconKey>(new List<IconKey>());
            if (dutyRequest.IsPriority.GetValueOrDefault() == true)
            {
                iconKeys.Add(_iconMapper.GetDutyIconKey(DutyIcon.PRIORITYREQUEST));
            }
            DutyRequestStatus dutyRequestStatus = _rosterCommonMapper.GetDutyRequestState(dutyRequest.State);
            // The denied model keeps ActivityFullName as ActivityName even when that is blank, and
            // it does not set RosterItemType.
            if (dutyRequestStatus == DutyRequestStatus.Rejected || dutyRequestStatus == DutyRequestStatus.Declined)
            {
                iconKeys.Add(_iconMapper.GetDutyIconKey(DutyIcon.REQUESTDENIED));
                return new DeniedRequestForPerson
                {
                    Id = dutyRequest.DutyRequest?.Id ?? dutyRequest.DutyRequestId.ToString(),
                    PostingId = dutyRequest.PostingId,
                    Date = dutyRequest.Start.GetValueOrDefault().Date,
                    StartDate = dutyRequest.Start.GetValueOrDefault(),
                    EndDate = dutyRequest.End.GetValueOrDefault(),
                    StartTime = dutyRequest.Start.GetValueOrDefault().ToString("HH:mm"),
                    EndTime = dutyRequest.End.GetValueOrDefault().ToString("HH:mm"),
                    DutyType = DutyType.DENIED,
                    ShiftType = _rosterCommonMapper.GetShiftType(dutyRequest.ShiftType),
                    ShiftColourOverrideStylistSuffix = dutyRequest.ShiftColourOverrideStylistSuffix,
                    ActivityName = dutyRequest.ActivityName,
                    ActivityFullName = dutyRequest.ActivityName,
                    ShiftName = dutyRequest.ShiftName,
                    ShiftShortName = dutyRequest.ShiftShortName,
                    DutyRequestStatus = dutyRequestStatus,
                    IsCancelledOrDenied = true,
                    IsPriority = dutyRequest.IsPriority.GetValueOrDefault() == true,
                    DutyIcons = iconKeys
                };
            }
            // Pending requests are marked with RosterItemType.Pending and DutyType.PENDING.
            // ActivityFullName falls back to ShiftName when ActivityName is blank, so a request
            // with no activity still has a display name.
            return new DutyRequestForPerson
            {
                Id = dutyRequest.DutyRequest?.Id ?? dutyRequest.DutyRequestId.ToString(),
                PostingId = dutyRequest.PostingId,
                Date = dutyRequest.Start.GetValueOrDefault().Date,
                StartDate = dutyRequest.Start.GetValueOrDefault(),
                EndDate = dutyRequest.End.GetValueOrDefault(),
                StartTime = dutyRequest.Start.GetValueOrDefault().ToString("HH:mm"),
                EndTime = dutyRequest.End.GetValueOrDefault().ToString("HH:mm"),
                RosterItemType = RosterItemType.Pending,
                DutyType = DutyType.PENDING,
                ShiftType = _rosterCommonMapper.GetShiftType(dutyRequest.ShiftType),
                ShiftColourOverrideStylistSuffix = dutyRequest.ShiftColourOverrideStylistSuffix,
                ActivityName = dutyRequest.ActivityName,
                ActivityFullName = !string.IsNullOrWhiteSpace(dutyRequest.ActivityName) ? dutyRequest.ActivityName : dutyRequest.ShiftName,
                ShiftName = dutyRequest.ShiftName,
                ShiftShortName = dutyRequest.ShiftShortName,
                DutyRequestStatus = dutyRequestStatus,
                IsCancelledOrDenied = false,
                IsCancelledByUser = false,
                IsPriority = dutyRequest.IsPriority.GetValueOrDefault() == true,
                DutyIcons = iconKeys,
            };
        }

        /// <summary>
        /// Returns an empty model for a null record. Otherwise the period's times are mapped like a
        /// duty, with no shift or duty type. The short reason name is used both as the reason and
        /// as the day description.
        /// </summary>
        public NonEffectiveForPerson MapNonEffective(LoopNonEffective nonEffective)
        {
            if (nonEffective == null)
            {
                return new NonEffectiveForPerson();
            }
            // Id falls back to PersonNonEffectivePeriodId when the nested period or its Id is
            // null. A missing Start or End becomes DateTime.MinValue, with the time shown as
            // "00:00". UnitNameVisible is always false for non-effective periods.
            NonEffectiveForPerson nonEffectiveForPerson = new NonEffectiveForPerson
            {
                Id = nonEffective.PersonNonEffectivePeriod?.Id ?? nonEffective.PersonNonEffectivePeriodId.ToString(),
                Date = nonEffective.Start.GetValueOrDefault().Date,
                StartDate = nonEffective.Start.GetValueOrDefault(),
                EndDate = nonEffective.End.GetValueOrDefault(),
                StartTime = nonEffective.Start.GetValueOrDefault().ToString("HH:mm"),
                EndTime = nonEffective.End.GetValueOrDefault().ToString("HH:mm"),
                DutyType = DutyType.Unknown,
                ShiftType = ShiftType.Unknown,
                NonEffectiveReasonShortName = nonEffective.ReasonShortName,
                NonEffectiveDayDescription = nonEffective.ReasonShortName,
                NonEffectiveReasonFullName = nonEffective.ReasonLongName,
                NonEffectiveStatus = _rosterCommonMapper.GetNonEffectiveStatus(nonEffective.State),
                NonEffectiveReasonGroup = _rosterCommonMapper.GetNonEffectiveReasonGroup(nonEffective.Group),
                UnitNameVisible = false,
            };
            // Icons are set after construction so the icon mapper can use the status and reason
            // group already mapped above.
            _iconMapper.SetNonEffectiveIcons(nonEffectiveForPerson);
            return nonEffectiveForPerson;
        }

    }
}
