/*
 * Turns staffing data from several roster sources (duty resources, team roster assignments,
 * also-assigned people, location duties and other staff) into display rows, mostly
 * DutyResourceModel and AssignedPerson for the plain list. Most mappers decide whether a row is
 * filled with IsAssigned, which needs a positive numeric person id and a real name. They
 * substitute translated "Unfilled" and "Any" texts where a person or grade is missing, and then
 * call SetIsCurrentUser so rows are flagged against the signed-in user's email.
 * MapTeamAssignedStaff and the DutyModel overload of MapAssignedStaff pass their combined list
 * through FilterAssignedStaff, which keeps filled rows and collapses vacancies to one counted row
 * per grade. The DutyModel overload also arranges the selected person, the supervisor and the
 * supervising members at the top.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Abstractions;
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Users;
using Loop.Core.Users;
using Newtonsoft.Json;
using AppFeatures = Loop.Core.Features.AppFeatures;
using AssignedPerson = Loop.Core.Roster.Models.Users.AssignedPerson;

namespace Loop.Core.Roster.Mappers.Implementations
{
    using Loop.Core.Utilities;
    public class AssignedStaffMapper : IAssignedStaffMapper
    {
        /// <summary>
        /// Supplies the translated "Unfilled" and "Any" texts used wherever a row has no real
        /// person or no grade.
        /// </summary>
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Its Email is compared with each row's ExternalIdentity in SetIsCurrentUser.
        /// </summary>
        private readonly IUserContext _userContext;
        /// <summary>
        /// Used only by MapLocationDutyResource, to read a duty's notices as one string and look
        /// for "primary".
        /// </summary>
        private readonly IDutyNoticeMapper _dutyNoticeMapper;

        public AssignedStaffMapper(ILocalizationService localizationService, IUserContext userContext, IDutyNoticeMapper dutyNoticeMapper)
        {
            _localizationService = localizationService;
            _userContext = userContext;
            _dutyNoticeMapper = dutyNoticeMapper;
        }

        /// <summary>
        /// A null list yields an empty list. A null entry still produces a row, with null names and
        /// a FullName of a single space, because interpolation turns nulls into empty text. No
        /// assignment check, placeholder text or current-user flag is applied here.
        /// </summary>
        public List<AssignedPerson> MapAssignedStaff(IList<SolveZoAssignedPerson> assignedPeople)
        {
            return assignedPeople?.Select(x => new AssignedPerson
            {
                FirstName = x?.FirstName,
                LastName = x?.LastName,
                FullName = $"{x?.FirstName} {x?.LastName}",
                FullNameForAvatar = $"{x?.FirstName} {x?.LastName}",
                Grade = x?.Grade,
                ResourceUnit = x?.Grade,
            }).ToList() ?? new List<AssignedPerson>();
        }

        /// <summary>
        /// Produces one row per duty resource. Activity titles and start date come from the shared
        /// dutyModel, and times, grade and flags come from the resource. Filled rows are moved
        /// ahead of unfilled ones; OrderByDescending is stable, so each group keeps the input
        /// order. A null input yields an empty list, and vacancies are not collapsed by grade here.
        /// </summary>
        public IEnumerable<DutyResourceModel> MapDutyResources(IList<SolveZoDutyResourcesSolveZoDutyResourcesV1> dutyResources,
            DutyModel dutyModel)
        {
            return dutyResources?
                       .Select(x =>
                       {
                           // A missing or non-numeric id leaves personId at 0, which IsAssigned
                           // treats as unfilled, so such a resource shows "Unfilled" instead of
                           // failing.
                           int.TryParse(x?.AssignedPerson?.PersonId, out int personId);
                           var personName = $"{x?.AssignedPerson?.FirstName} {x?.AssignedPerson?.LastName}";
                           var isAssigned = IsAssigned(personId, personName);
                           // InCharge and IsPrimary both come from one test, ResourceNotices
                           // containing "primary"; when ResourceNotices is null the lifted
                           // comparison null >= 0 is false, so both flags are false. Mandatory is
                           // "1" only when the value is exactly 1.
                           var dto = new DutyResourceModel
                           {
                               PersonId = personId,
                               EmailAddress = x?.AssignedPerson?.EmailAddress,
                               IsAssigned = isAssigned,
                               ActivityName = dutyModel?.GetShortTitle(),
                               ActivityFullName = dutyModel?.GetLongTitle(),
                               StartDate = dutyModel?.StartDate.ToString(),
                               StartTime = x?.StartTime?.ToString("HH:mm"),
                               EndTime = x?.EndTime?.ToString("HH:mm"),
                               ResourceName = x?.ResourceName,
                               ResourceUnit = x?.ResourceUnit,
                               Status = x?.Status,
                               FullName = isAssigned ? personName : _localizationService.Translate("Unfilled"),
                               FullNameForAvatar = personName,
                               Grade = !string.IsNullOrWhiteSpace(x?.Grade) ? x.Grade : _localizationService.Translate("Any"),
                               Mandatory = x?.Mandatory == 1 ? "1" : "0",
                               Optional = x?.Optional == 1,
                               InCharge = x?.ResourceNotices?.IndexOf("primary") >= 0,
                               IsPrimary = x?.ResourceNotices?.IndexOf("primary") >= 0,
                           };

                           SetIsCurrentUser(dto);

                           return dto;
                       })?.OrderByDescending(x => x.IsAssigned).ToList()
                   ?? new List<DutyResourceModel>();
        }

        /// <summary>
        /// Assembles the staff list for a team roster assignment in this order before filtering:
        /// filled primary, support assignments (filled first), unfilled primary, then also-assigned
        /// people. If the duty activity exists but has no primary assignment, an empty list is
        /// returned at once and also-assigned people are not mapped. If the duty activity is
        /// absent, only also-assigned people are mapped. The grade argument becomes the primary's
        /// grade, with "Any" when blank.
        /// </summary>
        public List<DutyResourceModel> MapTeamAssignedStaff(SolveZoTeamRosterAssignmentSolveZoTeamRosterAssignmentV1 dutyDuty, string grade, bool isGradeVisible)
        {
            var assignedDuty = dutyDuty?.Duty?.DutyDetailsInfo;
            var allStaff = new List<DutyResourceModel>();
            if (assignedDuty?.DutyActivity?.DutyActivity != null)
            {
                var dutyActivityPrimaryAssignment = assignedDuty?.DutyActivity?.DutyActivity?.DutyActivityPrimaryAssignment;

                if (dutyActivityPrimaryAssignment == null)
                {
                    return allStaff;
                }

                // An unparsable id gives 0, so the primary is then treated as a vacancy.
                int.TryParse(dutyActivityPrimaryAssignment.PersonId, out int personId);

                // Missing start or end times become the default DateTime through
                // GetValueOrDefault, so they format as "00:00" instead of null. The activity's own
                // name is preferred for ActivityFullName, falling back to the summary's full name
                // when blank.
                var primaryUser = new DutyResourceModel()
                {
                    PersonId = personId,
                    ExternalIdentity = dutyActivityPrimaryAssignment.ExternalIdentity,
                    EmailAddress = dutyActivityPrimaryAssignment.EmailAddress,
                    ContactTelephone = dutyActivityPrimaryAssignment.ContactNumber,
                    IsAssigned = IsAssigned(personId, dutyActivityPrimaryAssignment.PersonName),
                    ActivityName = dutyDuty.Duty.DutyDetailsInfo?.DutyBasics?.DutyEssentials?.DutySummary?.ShiftShortName,
                    ActivityFullName = !string.IsNullOrWhiteSpace(dutyDuty.Duty.DutyDetailsInfo?.DutyActivity?.DutyActivity?.Name)
                        ? dutyDuty.Duty.DutyDetailsInfo?.DutyActivity?.DutyActivity?.Name
                        : dutyDuty.Duty.DutyDetailsInfo?.DutyBasics?.DutyEssentials?.DutySummary?.ActivityFullName,
                    StartDate = dutyActivityPrimaryAssignment.StartTime.GetValueOrDefault().ToString(),
                    StartTime = dutyActivityPrimaryAssignment.StartTime.GetValueOrDefault().ToString("HH:mm"),
                    EndTime = dutyActivityPrimaryAssignment.EndTime.GetValueOrDefault().ToString("HH:mm"),
                    Status = assignedDuty?.DutyActivity?.DutyActivity?.Status,
                    ShiftId = dutyActivityPrimaryAssignment.Shift?.Id,
                    ResourceName = dutyActivityPrimaryAssignment.PersonName,
                    FullName = IsAssigned(personId, dutyActivityPrimaryAssignment.PersonName)
                        ? dutyActivityPrimaryAssignment.PersonName
                        : _localizationService.Translate("Unfilled"),
                    Grade = !string.IsNullOrWhiteSpace(grade) ? grade : _localizationService.Translate("Any"),
                    Mandatory = "1",
                    IsPrimary = true,
                    IsGradeVisible = isGradeVisible
                };
                SetIsCurrentUser(primaryUser);

                // A filled primary leads the list; an unfilled one is held back and appended after
                // the support rows further down, so vacancies sit below named staff.
                if (primaryUser.IsAssigned)
                {
                    allStaff.Add(primaryUser);
                }

                var assignedDutySupportAssignments = assignedDuty?.DutyActivity?.DutyActivity?
                    .DutyActivitySupportAssignments?.DutyActivitySupportAssignment?.Select(supportDuty =>
                    {
                        // Support rows use the same 0-on-failure id rule, and their Start and End
                        // values are copied as given instead of being formatted.
                        int.TryParse(supportDuty?.PersonId, out int supportDutyPersonId);
                        var personName = IsAssigned(supportDutyPersonId, supportDuty?.PersonName)
                            ? supportDuty?.PersonName
                            : _localizationService.Translate("Unfilled");

                        // Optional goes through Convert, so a null becomes 0 and thus false, and
                        // any non-zero number becomes true. IsSupervised is set only for an
                        // explicit true.
                        var dto = new DutyResourceModel()
                        {
                            PersonId = supportDutyPersonId,
                            EmailAddress = supportDuty?.EmailAddress,
                            ContactTelephone = supportDuty?.ContactNumber,
                            ExternalIdentity = supportDuty?.ExternalIdentity,
                            IsAssigned = IsAssigned(supportDutyPersonId, supportDuty?.PersonName),
                            StartTime = supportDuty?.Start,
                            EndTime = supportDuty?.End,
                            Status = assignedDuty?.DutyActivity?.DutyActivity?.Status,
                            ShiftId = supportDuty?.Shift?.Id,
                            UnitId = supportDuty?.ResourcingOrgUnit?.Id,
                            ResourceName = supportDuty?.PersonName,
                            FullName = personName,
                            FullNameForAvatar = personName,
                            Grade = !string.IsNullOrWhiteSpace(supportDuty?.SupportGradeName) ? supportDuty.SupportGradeName : _localizationService.Translate("Any"),
                            Mandatory = supportDuty?.Mandatory,
                            IsPrimary = false,
                            Optional = Convert.ToBoolean(Convert.ToInt32(supportDuty?.Optional)),
                            IsSupervised = supportDuty?.IsSupervised == true,
                            IsGradeVisible = isGradeVisible
                        };

                        SetIsCurrentUser(dto);

                        return dto;
                    })?.OrderByDescending(x => x.IsAssigned).ToList();

                // A null or empty support list adds nothing.
                if (assignedDutySupportAssignments != null && assignedDutySupportAssignments.Any())
                {
                    allStaff.AddRange(assignedDutySupportAssignments);
                }

                if (!primaryUser.IsAssigned)
                {
                    allStaff.Add(primaryUser);
                }
            }



            // dutyDuty and its duty may be null here, as the earlier lines also tolerate.
            var alsoAssignedStaff = MapAssignedStaff(dutyDuty?.AlsoAssigned, dutyDuty?.Duty?.DutyDetailsInfo?.DutyBasics?.DutyEssentials?.DutySummary?.ShiftShortName, isGradeVisible);

            // The also-assigned mapper returns null when there are no groupings, hence this check.
            // Every such row is marked filled, so none of them is collapsed by the filter.
            if (alsoAssignedStaff != null)
            {
                foreach (var alsoAssigned in alsoAssignedStaff)
                {
                    allStaff.Add(alsoAssigned);
                }
            }

            // Collapses vacancies to one row per grade and rewrites FullNameForAvatar on every
            // row, replacing the values set above.
            allStaff = FilterAssignedStaff(allStaff);

            return allStaff;
        }

        /// <summary>
        /// Flattens each requirement grouping's people into one list; the grouping name is dropped
        /// once SelectMany runs, and a grouping with no people contributes nothing. When the input
        /// or its groupings are null the whole chain short-circuits and null is returned, not an
        /// empty list. Every row is marked filled and titled with the shiftName passed in.
        /// </summary>
        public List<DutyResourceModel> MapAssignedStaff(AlsoAssignedAlsoAssignedV1 alsoAssignedDutyAssignments, string shiftName, bool isGradeVisible)
        {
            return alsoAssignedDutyAssignments?.AlsoAssignedResourceRequirementGroupings?.AlsoAssignedResourceRequirementGrouping?.Select(grouping => new ResourceRequirementGrouping()
            {
                RequirementName = grouping?.ResourceRequirementSummary,
                AlsoAssignedPeople = grouping?.AlsoAssignedPersons?.AlsoAssignedPerson?.Select(person =>
                {
                    // PersonId goes through int.Parse, so each person must carry numeric id text.
                    // A null or non-numeric value raises an exception here instead of falling back
                    // to 0 as the other mappers do.
                    var dto = new DutyResourceModel()
                    {
                        PersonId = int.Parse(person.PersonId),
                        ExternalIdentity = person?.ExternalIdentity,
                        IsAssigned = true,
                        ActivityFullName = shiftName,
                        StartTime = person?.StartTime?.ToString("HH:mm"),
                        EndTime = person?.EndTime?.ToString("HH:mm"),
                        Grade = !string.IsNullOrWhiteSpace(person?.Grade) ? person.Grade : _localizationService.Translate("Any"),
                        FullName = $"{person?.Forename} {person?.Surname}",
                        FullNameForAvatar = $"{person?.Forename} {person?.Surname}",
                        InCharge = false,
                        IsGradeVisible = isGradeVisible
                    };

                    SetIsCurrentUser(dto);

                    return dto;
                }).ToList()
            }).SelectMany(gr => gr.AlsoAssignedPeople ?? new List<DutyResourceModel>())
                .ToList();
        }

        /// <summary>
        /// Maps also-assigned duty assignments for any roster item. Titles and owning unit are
        /// filled only when the item is a DutyModel, while the start date comes from any item. Rows
        /// are sorted filled first and are not passed through FilterAssignedStaff, so every vacancy
        /// keeps its own row. appFeatures is read without a null check.
        /// </summary>
        public List<DutyResourceModel> MapAssignedStaff(IRosterItem rosterItem, AlsoAssignedDutyAssignments alsoAssignedDutyAssignments, AppFeatures appFeatures, bool canShowOtherPeoplesGrade)
        {
            var isGradeVisible = CanShowOtherPeoplesGrade(canShowOtherPeoplesGrade, appFeatures.ShowOtherPeoplesGrade.IsEnabled);

            return alsoAssignedDutyAssignments?.AlsoAssigned?.Select(x =>
                {
                    // The type test is repeated for every entry and leaves dutyModel null for
                    // non-duty items, so their titles and unit stay null.
                    DutyModel dutyModel = null;
                    if (rosterItem is DutyModel duty)
                    {
                        dutyModel = duty;
                    }
                    int.TryParse(x?.PersonId, out var personId);
                    var name = $"{x?.Forename} {x?.Surname}";
                    // Example: id text "abc", name "Ann Lee" and status "Filled" give personId 0
                    // and IsAssigned false, but "filled" matches after ToLower, so the row counts
                    // as filled and shows "Ann Lee".
                    var assigned = IsAssigned(personId, name) || x?.Status?.ToLower() == "filled";
                    // InCharge needs the status to be exactly "InCharge", case-sensitive, unlike
                    // the "filled" test above.
                    var dto = new DutyResourceModel
                    {
                        PersonId = personId,
                        ExternalIdentity = x?.ExternalIdentity,
                        IsAssigned = assigned,
                        ActivityName = dutyModel?.GetShortTitle(),
                        ActivityFullName = dutyModel?.GetLongTitle(),
                        StartDate = rosterItem?.StartDate.ToString(),
                        StartTime = x?.StartTime?.ToString("HH:mm"),
                        EndTime = x?.EndTime?.ToString("HH:mm"),
                        ResourceUnit = dutyModel?.OwningUnitLongName ?? dutyModel?.OwningUnitShortName,
                        Status = x?.Status,
                        Grade = !string.IsNullOrWhiteSpace(x?.Grade) ? x.Grade : _localizationService.Translate("Any"),
                        FullName = assigned
                            ? name
                            : _localizationService.Translate("Unfilled"),
                        FullNameForAvatar = name,
                        InCharge = x?.Status == "InCharge",
                        IsGradeVisible = isGradeVisible
                    };

                    SetIsCurrentUser(dto);

                    return dto;
                })?.OrderByDescending(x => x.IsAssigned).ToList()
                   ?? new List<DutyResourceModel>();
        }

        /// <summary>
        /// Builds the duty detail list around the selected person, duty.PersonId. When the duty has
        /// a supervisor, whichever of the primary or a support assignment matches that person
        /// becomes the supervising resource and is kept out of the ordinary rows, so it appears
        /// once, at the top. The final order is supervising resource, supervisor card, the duty's
        /// supervising resources in reverse, then the filtered staff. duty must not be null, since
        /// PersonId and HasSupervisor are read directly.
        /// </summary>
        public List<DutyResourceModel> MapAssignedStaff(DutyModel duty, ActivityDetails activityDetails,
            AppFeatures appFeatures, bool canShowOtherPeoplesGrade)
        {
            var dutyResourceModels = new List<DutyResourceModel>();
            // Starts as an empty row so the supervisor step at the end can fill and insert it even
            // when nobody matches the selected person.
            var supervisingResource = new DutyResourceModel();
            var hasSupervisingResource = false;
            // isDutyOwner only records that the primary's id parsed as a number; it does not
            // compare that id with the duty's person.
            bool isDutyOwner = int.TryParse(activityDetails?.DutyActivityPrimaryAssignment?.PersonId, out int personId);

            var isGradeVisible = CanShowOtherPeoplesGrade(canShowOtherPeoplesGrade, appFeatures.ShowOtherPeoplesGrade.IsEnabled);

            // Grade falls back to "Any" only when GradeSpecificationName is null, so a blank name
            // is kept, whereas support rows also treat blank as missing. ShiftId prefers the shift
            // object's id over the numeric ShiftId.
            var primaryUser = new DutyResourceModel
            {
                PersonId = personId,
                ExternalIdentity = activityDetails?.DutyActivityPrimaryAssignment?.ExternalIdentity,
                EmailAddress = activityDetails?.DutyActivityPrimaryAssignment?.EmailAddress,
                ContactTelephone = activityDetails?.DutyActivityPrimaryAssignment?.ContactNumber,
                IsAssigned = IsAssigned(personId, activityDetails?.DutyActivityPrimaryAssignment?.PersonName),
                ActivityName = duty?.GetShortTitle(),
                ActivityFullName = duty?.GetLongTitle(),
                StartDate = duty?.StartDate.ToString(),
                StartTime = activityDetails?.DutyActivityPrimaryAssignment?.StartTime.GetValueOrDefault().ToString("HH:mm"),
                EndTime = activityDetails?.DutyActivityPrimaryAssignment?.EndTime.GetValueOrDefault().ToString("HH:mm"),
                Status = activityDetails?.Status,
                ShiftId = activityDetails?.DutyActivityPrimaryAssignment?.Shift?.Id ?? activityDetails?.DutyActivityPrimaryAssignment?.ShiftId?.ToString(),
                FullName = IsAssigned(personId, activityDetails?.DutyActivityPrimaryAssignment?.PersonName)
                    ? activityDetails?.DutyActivityPrimaryAssignment?.PersonName
                    : _localizationService.Translate("Unfilled"),
                Grade = activityDetails?.DutyActivityPrimaryAssignment?.GradeSpecificationName ?? _localizationService.Translate("Any"),
                Mandatory = "1",
                IsPrimary = true,
                IsGradeVisible = isGradeVisible
            };
            SetIsCurrentUser(primaryUser);

            // Ids are compared as text: personId 42 becomes "42", which must equal duty.PersonId
            // exactly, so "042" would not match.
            if (isDutyOwner)
            {
                if (primaryUser.PersonId.ToString() == duty.PersonId && duty.HasSupervisor)
                {
                    supervisingResource = primaryUser;
                    hasSupervisingResource = true;
                }
            }
            // A filled primary is listed now unless it is the selected person on a supervised
            // duty, in which case it is shown only as the supervising resource.
            if (primaryUser.IsAssigned)
            {
                if (primaryUser.PersonId.ToString() != duty.PersonId || !duty.HasSupervisor)
                {
                    dutyResourceModels.Add(primaryUser);
                }
            }
            
            // This filter is the exact inverse of the supervisor query below, so each support
            // assignment lands in exactly one of the two.
            var supportAssignments = activityDetails?.DutyActivitySupportAssignments?.DutyActivitySupportAssignment?.Where(x =>
            {
                // The selected person in the club roster (duty.PersonId) is the primary OR supervisor. They should be not mapped here.
                return x?.PersonId?.ToString() != duty.PersonId || !duty.HasSupervisor;
            }).Select(x =>
            {
                int.TryParse(x?.PersonId, out var personId2);

                // ResourceUnit and UnitId both take the org unit's id, preferring the unit object
                // over the numeric id; ShiftId follows the same preference.
                var dto = new DutyResourceModel
                {
                    PersonId = personId2,
                    ExternalIdentity = x?.ExternalIdentity,
                    EmailAddress = x?.EmailAddress,
                    ContactTelephone = x?.ContactNumber,
                    IsAssigned = IsAssigned(personId2, x?.PersonName),
                    ActivityName = duty?.GetShortTitle(),
                    ActivityFullName = duty?.GetLongTitle(),
                    StartDate = duty?.StartDate.ToString(),
                    StartTime = x?.Start,
                    EndTime = x?.End,
                    ResourceUnit = x?.ResourcingOrgUnit?.Id ?? x?.ResourcingOrgUnitId?.ToString(),
                    ShiftId = x?.Shift?.Id ?? x?.ShiftId?.ToString(),
                    UnitId = x?.ResourcingOrgUnit?.Id ?? x?.ResourcingOrgUnitId?.ToString(),
                    FullName = IsAssigned(personId2, x?.PersonName)
                        ? x?.PersonName
                        : _localizationService.Translate("Unfilled"),
                    Grade = !string.IsNullOrWhiteSpace(x?.SupportGradeName) ? x.SupportGradeName : _localizationService.Translate("Any"),
                    Mandatory = x?.Mandatory,
                    Optional = Convert.ToBoolean(Convert.ToInt32(x?.Optional)),
                    IsSupervised = x?.IsSupervised == true,
                    IsGradeVisible = isGradeVisible
                };
                SetIsCurrentUser(dto);

                return dto;
            }).OrderByDescending(x => x.IsAssigned).ToList();

            // Picks the first support assignment that is the selected person on a supervised duty,
            // or null when there is none.
            var supervisorSupportAssignment = activityDetails?.DutyActivitySupportAssignments?.DutyActivitySupportAssignment?.Where(x =>
                // The selected person in the club roster (duty.PersonId) is the primary OR supervisor
                x?.PersonId?.ToString() == duty.PersonId && duty.HasSupervisor).Select(x =>
            {
                int.TryParse(x?.PersonId, out var supervisingResourcePersonId);

                var dto = new DutyResourceModel
                {
                    PersonId = supervisingResourcePersonId,
                    ExternalIdentity = x?.ExternalIdentity,
                    EmailAddress = x?.EmailAddress,
                    ContactTelephone = x?.ContactNumber,
                    IsAssigned = IsAssigned(supervisingResourcePersonId, x?.PersonName),
                    ActivityName = duty?.GetShortTitle(),
                    ActivityFullName = duty?.GetLongTitle(),
                    StartDate = duty?.StartDate.ToString(),
                    StartTime = x?.Start,
                    EndTime = x?.End,
                    ResourceUnit = x?.ResourcingOrgUnit?.Id ?? x?.ResourcingOrgUnitId?.ToString(),
                    ShiftId = x?.Shift?.Id ?? x?.ShiftId?.ToString(),
                    UnitId = x?.ResourcingOrgUnit?.Id ?? x?.ResourcingOrgUnitId?.ToString(),
                    FullName = IsAssigned(supervisingResourcePersonId, x?.PersonName)
                        ? x?.PersonName
                        : _localizationService.Translate("Unfilled"),
                    Grade = !string.IsNullOrWhiteSpace(x?.SupportGradeName) ? x.SupportGradeName : _localizationService.Translate("Any"),
                    Mandatory = x?.Mandatory,
                    Optional = Convert.ToBoolean(Convert.ToInt32(x?.Optional)),
                    IsSupervised = x?.IsSupervised == true,
                    IsGradeVisible = isGradeVisible
                };
                SetIsCurrentUser(dto);

                return dto;
            }).FirstOrDefault();

            // The primary takes precedence: a matching support assignment is used only if the
            // primary did not already match.
            if (!hasSupervisingResource && supervisorSupportAssignment != null)
            {
                supervisingResource = supervisorSupportAssignment;
                hasSupervisingResource = true;
            }

            // If nobody matched but the duty still has a supervisor, the primary is used. In that
            // case the primary is kept out of the list below.
            if (!hasSupervisingResource && !isDutyOwner && duty.HasSupervisor)
            {
                supervisingResource = primaryUser;
            }

            // Support rows come after a filled primary and before an unfilled one.
            if (supportAssignments != null && supportAssignments.Any())
            {
                dutyResourceModels.AddRange(supportAssignments);
            }

            if (!primaryUser.IsAssigned)
            {
                // The reference test keeps the primary out when the fallback above chose it as the
                // supervising resource, so it is not listed twice.
                if ((primaryUser.PersonId.ToString() != duty.PersonId || !duty.HasSupervisor) && supervisingResource != primaryUser)
                {
                    dutyResourceModels.Add(primaryUser);
                }   
            }

            // Runs before the supervising section is inserted, so supervisor rows are never
            // collapsed or recounted.
            dutyResourceModels = FilterAssignedStaff(dutyResourceModels);

            if (duty?.SupervisingResources != null)
            {
                if (duty?.SupervisingResources.Count > 0)
                {
                    // Each member is inserted at index 0 in turn, which reverses them: for [A, B,
                    // C] the list starts C, B, A. Element 0 therefore ends up lowest in the
                    // section and is flagged as its last member.
                    duty.SupervisingResources[0].IsSuperviseSectionLastMember = true;
                }
                foreach (var member in duty?.SupervisingResources)
                {
                    member.IsSuperviseSectionMember = true;
                    dutyResourceModels.Insert(0, member);
                }
            }
            if (duty.HasSupervisor)
            {
                // Inserted above the supervising members; when there are none, this card is itself
                // the section's last member.
                dutyResourceModels.Insert(0, new DutyResourceModel()
                {
                    FullName = duty?.PersonSupervisor?.Name,
                    Grade = duty?.PersonSupervisor?.GradeShortName,
                    ContactTelephone = duty?.PersonSupervisor?.WorkTelephone,
                    IsSupervisor = true,
                    LocationName = duty?.PersonSupervisor.LocationName,
                    ImageUrl = duty?.PersonSupervisor?.SupervisorPhoto,
                    IsSuperviseSectionMember = true,
                    IsSuperviseSectionLastMember = duty?.SupervisingResources == null || duty?.SupervisingResources.Count == 0,
                });
                // The supervising resource always takes the duty's person name and goes to the
                // very top, above the supervisor card. If nobody matched, it is still the blank
                // row created at the start, now holding the duty's name and grade. Mapped rows
                // were already given a grade or the "Any" text, so the null check mainly fills
                // that blank row.
                supervisingResource.HasSupervisor = true;
                if (supervisingResource.Grade == null)
                {
                    supervisingResource.Grade = duty?.GradeShortName;
                }
                supervisingResource.FullName = duty?.PersonName;
                supervisingResource.FullNameForAvatar = duty?.PersonName;
                supervisingResource.IsSuperviseSectionMember = true;
                dutyResourceModels.Insert(0, supervisingResource);
            } else if(duty.SupervisingResources != null && duty.SupervisingResources.Count > 0)
            {
                // If there are supervising resources, then the first one is the current user, try to find them in DutyResources.
                var currentSupervisingUser = dutyResourceModels.FirstOrDefault(x => x.IsCurrentUser);
                // The current user is removed and then put back at index 0, so they appear once,
                // above the supervising members; when none is present the list keeps its order.
                if (currentSupervisingUser != null)
                {
                    dutyResourceModels.RemoveAll(x => x.IsCurrentUser);
                    currentSupervisingUser.IsSupervisorOrSupervised = true;
                    dutyResourceModels.Insert(0, currentSupervisingUser);
                }
            }
            return dutyResourceModels;
        }

        /// <summary>
        /// Builds one row for a single location-view assignment. Times prefer the person's actual
        /// start and end and fall back to the duty's own strings. Vacancies is 1 for a primary duty
        /// and otherwise the number of duties in the activity, so activity must not be null.
        /// </summary>
        public DutyResourceModel MapLocationDutyResource(LocationViewDutyAssignment assigned, LocationViewDuty duty,
            LocationViewActivity activity, AppFeatures appFeatures, bool canShowOtherPeoplesGrade)
        {

            int.TryParse(assigned?.PersonID?.ToString(), out int personId);
            // A substring test on the whole notices string, so any notice text containing
            // "primary" counts; a null string gives false.
            bool isPrimary = _dutyNoticeMapper.GetDutyNoticesAsString(duty)?.Contains("primary") ?? false;
            // Plain concatenation: with both names null this yields " ", which IsAssigned rejects.
            var name = assigned?.Forenames + " " + assigned?.Surname;
            // A "filled" fulfilment status in any letter case marks the row filled even without a
            // usable id.
            var assignedPerson = IsAssigned(personId, name) || duty?.FulfillmentStatusName?.ToLower() == "filled";
            var isGradeVisible = CanShowOtherPeoplesGrade(canShowOtherPeoplesGrade, appFeatures.ShowOtherPeoplesGrade.IsEnabled);
            // Mandatory and Optional compare the category case-insensitively, but IsBankDuty needs
            // exactly lower-case "bank". IsSupervised is true when at least one notice reads
            // "supervised" ignoring case, and a null notice list gives false.
            var dto = new DutyResourceModel
            {
                PersonId = personId,
                ExternalIdentity = assigned?.ExternalIdentity,
                IsAssigned = assignedPerson,
                EmailAddress = assigned?.EmailAddress,
                ActivityName = duty?.RequirementTypeName,
                ActivityFullName = duty?.ShiftShortName,
                StartDate = assigned?.ActualDutyStart?.ToString(),
                StartTime = assigned?.ActualDutyStart?.ToString("HH:mm") ?? duty?.StartTime,
                EndTime = assigned?.ActualDutyEnd?.ToString("HH:mm") ?? duty?.EndTime,
                FullName = assignedPerson
                    ? name
                    : _localizationService.Translate("Unfilled"),
                FullNameForAvatar = name,
                Status = duty?.FulfillmentStatusName,
                ResourceUnit = duty?.ResourcingOrgUnitShortName,
                Grade = GradeFromDutyOrPerson(duty, assigned),
                Mandatory = duty?.FulfillmentCategoryName?.ToLower() == "mandatory" ? "1" : "0",
                Optional =  duty?.FulfillmentCategoryName?.ToLower() == "optional",
                IsBankDuty = duty?.FulfillmentTypeName == "bank",
                IsSupervised = duty?.Notices?.Count(n => !string.IsNullOrEmpty(n?.Notice) && n.Notice?.ToLower() == "supervised")  > 0,
                Vacancies = isPrimary ? 1 : activity.Dutys.Count,
                IsPrimary = isPrimary,
                IsGradeVisible = isGradeVisible
            };

            SetIsCurrentUser(dto);

            return dto;
        }

        /// <summary>
        /// Returns a lazy query, not a list: each enumeration creates fresh rows and repeats the
        /// translation and current-user checks, and a null input gives null. PersonId and
        /// IsAssigned are not set on these rows.
        /// </summary>
        public IEnumerable<DutyResourceModel> MapOtherStaff(IList<LoopOtherStaffPerson> otherStaff, LoopOtherStaffDuty otherStaffDuty, AppFeatures appFeatures, bool canShowOtherPeoplesGrade)
        {
            var isGradeVisible = CanShowOtherPeoplesGrade(canShowOtherPeoplesGrade, appFeatures.ShowOtherPeoplesGrade.IsEnabled);
            return otherStaff?.Select(x =>
            {
                var name = $"{x?.Forename} {x?.Surname}";
                var dto = new DutyResourceModel
                {
                    ExternalIdentity = x?.ExternalIdentity,
                    ActivityName = x?.RequirementTypeName,
                    ActivityFullName = otherStaffDuty?.ShiftName,
                    StartTime = otherStaffDuty?.ShiftStartTime,
                    EndTime = otherStaffDuty?.ShiftEndTime,
                    FullName = name,
                    FullNameForAvatar = name,
                    Grade = !string.IsNullOrWhiteSpace(x?.GradeShortName) ? x.GradeShortName : _localizationService.Translate("Any"),
                    InCharge = x?.IsInCharge == true,
                    IsSupervised = x?.IsSupervised == true,
                    IsGradeVisible = isGradeVisible
                };
                SetIsCurrentUser(dto);
                return dto;
            });
        }

        /// <summary>
        /// Truth table: (false, any) gives true, (true, true) gives true, (true, false) gives
        /// false, so grades are hidden only when the caller's flag is set and the feature is off.
        /// </summary>
        private static bool CanShowOtherPeoplesGrade(bool canShowOtherPeoplesGrade, bool isGradeFaEnabled)
        {
            if (!canShowOtherPeoplesGrade)
            {
                // The carehome wants to show the grade of other staff
                return true;
            }
            // Check if the staff is allowed to see other peoples grade (Or current user is otherwise allowed to see it, e.g. is a Carehome user)
            return isGradeFaEnabled;
        }

        /// <summary>
        /// Worked cases: (12, "Ann Lee") is filled. (0, "Ann Lee") is not, since ids must be
        /// positive. (12, " ") is not, which covers two null names joined by a space. (12, " - ")
        /// is not, because "-" after trimming counts as a placeholder name.
        /// </summary>
        private static bool IsAssigned(int personId, string personName)
        {
            return personId > 0 && !string.IsNullOrWhiteSpace(personName) && personName.Trim() != "-";
        }

        /// <summary>
        /// Mutates the given rows and returns a new list: filled rows in their original order, then
        /// one unfilled row per grade. First every row's FullNameForAvatar is set, filled rows to
        /// their name and unfilled rows to the count of unfilled rows sharing their grade. Example:
        /// vacancies graded Band5, Band5 and Any get "2", "2" and "1", and one Band5 and one Any
        /// row remain, so the Band5 row shows 2. Null grades group together. A null input returns
        /// null.
        /// </summary>
        private List<DutyResourceModel> FilterAssignedStaff(IReadOnlyCollection<DutyResourceModel> staff)
        {
            if (staff == null)
            {
                return null;
            }
            foreach (DutyResourceModel person in staff)
            {
                person.FullNameForAvatar = person.IsAssigned ? person.FullName : staff.Count(x => !x.IsAssigned && x.Grade == person.Grade).ToString();
            }

            var assigned = staff
                .Where(x => x.IsAssigned)
                .ToList();
            var unfilled = staff
                .Where(x => !x.IsAssigned)
                .DistinctBy(x => x.Grade)
                .ToList();

            assigned.AddRange(unfilled);

            return assigned;
        }

        /// <summary>
        /// Expects ExternalIdentity to be set already, which is why each mapper calls it after
        /// building the row. The comparison is ordinal and case-sensitive, so an email differing
        /// only in letter case does not mark the current user. A row with a blank identity can
        /// never be messaged.
        /// </summary>
        private void SetIsCurrentUser(IAssignedStaff staff)
        {
            staff.IsCurrentUser = staff.ExternalIdentity == _userContext.Email;
            staff.CurrentUserCanMessageMember = !string.IsNullOrWhiteSpace(staff.ExternalIdentity) && !staff.IsCurrentUser;
        }

        /// <summary>
        /// Precedence runs from the duty's grade specification to the person's short grade and then
        /// to the translated "Any", with blank strings counting as missing at each step.
        /// </summary>
        private string GradeFromDutyOrPerson(LocationViewDuty duty, LocationViewDutyAssignment assigned)
        {
            if (string.IsNullOrWhiteSpace(duty?.GradeSpecificationName))
            {
                if (string.IsNullOrWhiteSpace(assigned?.GradeShortName))
                {
                    return _localizationService.Translate("Any");
                }

                return assigned.GradeShortName;
            }

            return duty.GradeSpecificationName;
        }
    }
}
