/*
 * Turns a location view of sites, locations, activities, duties and assignments into roster
 * display models for one person, whose id is matched as text against each assignment's PersonID.
 * MapLocationRoster goes down through sites and locations to MapActivity, which does most of the
 * work. For each activity it works out start and end times, notices, notes, the person's own duty,
 * the other duties, supervision links and two ordered staff lists. The order of steps in
 * MapActivity matters: OtherDuties, UserDuty and the supervisor and supervised resources must be
 * set before SetAssignedStaff and the icon mapper read them. Apart from the injected mappers, no
 * state is kept between calls.
 */
using Loop.Core.Abstractions;
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Location;
using Loop.Core.Roster.Models.Users;
using System;
using System.Collections.Generic;
using System.Linq;
using AppFeatures = Loop.Core.Features.AppFeatures;
using TimeSpan = System.TimeSpan;
using Activity = Loop.Core.Roster.Models.Location.Activity;
using AssignedPerson = Loop.Core.Roster.Models.Users.AssignedPerson;
using DutyNote = Loop.Core.Roster.Models.Duties.DutyNote;

namespace Loop.Core.Roster.Mappers.Implementations
{
    using Loop.Core.Utilities;
	/// <summary>
	/// Every field is set only by the constructor, so one instance can be reused for any number of
	/// roster requests.
	/// </summary>
	public class LocationRosterMapper : ILocationRosterMapper
	{
		private readonly ILocalizationService _localizationService;
		private readonly IDutyNoticeMapper _dutyNoticeMapper;
		private readonly IAssignedStaffMapper _assignedStaffMapper;
		private readonly IRosterCommonMapper _rosterCommonMapper;
		private readonly IRosterIconMapper _iconMapper;

		public LocationRosterMapper(ILocalizationService localizationService, IDutyNoticeMapper dutyNoticeMapper, IAssignedStaffMapper assignedStaffMapper, IRosterCommonMapper rosterCommonMapper, IRosterIconMapper iconMapper)
		{
			_localizationService = localizationService;
			_dutyNoticeMapper = dutyNoticeMapper;
			_assignedStaffMapper = assignedStaffMapper;
			_rosterCommonMapper = rosterCommonMapper;
			_iconMapper = iconMapper;
		}

        /// <summary>
        /// Returns an empty list when Sites is null. Otherwise it returns a deferred Select, so
        /// each enumeration maps the sites again. locationData itself must not be null.
        /// </summary>
        public IEnumerable<SiteModel> MapLocationRoster(LocationView locationData, string personId, DateTime on, AppFeatures appFeatures, bool canShowOtherPeoplesGrade)
		{
			return locationData.Sites?.Select(s => MapSite(s, personId, appFeatures, canShowOtherPeoplesGrade)) ?? new List<SiteModel>();
		}

        /// <summary>
        /// A null site still gives a SiteModel, with null id and title, a default date and no
        /// locations. ValidDate is passed on as nullable, so later times are built on that date, or
        /// on DateTime.MinValue when it is missing.
        /// </summary>
        private SiteModel MapSite(LocationViewSite site, string personId, AppFeatures appFeatures, bool canShowOtherPeoplesGrade)
        {
            var siteOut = new SiteModel
            {
                SiteId = site?.PhysicalLocationID?.ToString(),
                SiteTitle = site?.PhysicalLocationName,
                ValidDate = site?.ValidDate ?? default(DateTime),
                Locations = MapLocations(site?.Locations, personId, site?.ValidDate, appFeatures, canShowOtherPeoplesGrade).ToList()
            };

            return siteOut;
        }

        /// <summary>
        /// A null locations sequence gives an empty list instead of null.
        /// </summary>
        private IEnumerable<RosterLocation> MapLocations(IEnumerable<LocationViewRosterLocation> locations, string personId, DateTime? siteValidDate, AppFeatures appFeatures, bool canShowOtherPeoplesGrade)
        {
            return locations?.Select(l => MapLocation(l, personId, siteValidDate, appFeatures, canShowOtherPeoplesGrade)) ?? new List<RosterLocation>();
        }

        /// <summary>
        /// Activities that share an Id are reduced to one, so an activity listed twice under a
        /// location is shown only once.
        /// </summary>
        private RosterLocation MapLocation(LocationViewRosterLocation l, string personId, DateTime? siteValidDate, AppFeatures appFeatures, bool canShowOtherPeoplesGrade)
        {
            List<Activity> activities = MapActivities(l?.LocationActivities, personId, siteValidDate, appFeatures, canShowOtherPeoplesGrade);

            var rosterLocation = new RosterLocation
            {
                LocationName = l?.RosterLocationName,                
                Activities = activities?
                .DistinctBy(a => a?.Id)?
                .ToList(),
            };

            return rosterLocation;
        }

        /// <summary>
        /// Builds the list eagerly and returns an empty list instead of null.
        /// </summary>
        public List<Activity> MapActivities(IList<LocationViewActivity> activities, string personId, DateTime? siteValidDate, AppFeatures appFeatures, bool canShowOtherPeoplesGrade)
        {
            var acivitiesOut = activities?.Select(x => MapActivity(x, personId, siteValidDate, appFeatures, canShowOtherPeoplesGrade)).ToList();
            return acivitiesOut ?? new List<Activity>();
        }

        /// <summary>
        /// Times are built by adding a time of day to the site date. When the person, or any
        /// primary duty with assignments, has a duty here, the actual assignment times are used.
        /// Otherwise the earliest StartTime string among all duties is parsed. The Min works on the
        /// text, which matches clock order for zero-padded "HH:mm" values ("07:00" comes before
        /// "22:00"). In that fallback, activity.Dutys must be non-null and non-empty.
        /// </summary>
        private Activity MapActivity(LocationViewActivity activity, string personId, DateTime? siteValidDate, AppFeatures appFeatures, bool canShowOtherPeoplesGrade)
        {
            var startTimeTime = siteValidDate.GetValueOrDefault().Add(DutiesForActivity(activity, personId)?.Any() == true ? StartTimeForDuties(activity, personId) : TimeSpan.Parse(activity.Dutys.Min(t => t.StartTime)));

            // Uses the same choice as the start time, taking the latest EndTime string. With a
            // start of 22:00 and an end of 07:00, the check below moves the end to 07:00 on the
            // next day.
            var endTime = siteValidDate.GetValueOrDefault().Add(DutiesForActivity(activity, personId)?.Any() == true ? EndTimeForDuties(activity, personId) : TimeSpan.Parse(activity.Dutys.Max(t => t.EndTime)));

            // sometimes the end time is "actually" the next day e.g. 22:00 -> 07:00
            if (startTimeTime > endTime)
                endTime = endTime.AddDays(1);

            // ShiftNameDisplay takes the first duty's shift when no person or primary duty
            // applies. Otherwise it takes the first of the person's duties, falling back to the
            // primary duties. The countdown is filled only when the activity starts on today's
            // local date. Notes gathers the notes of every duty, newest DateCreated first.
            var locationActivity = new Activity
            {
                Id = activity?.ActivityID?.ToString(),
                StartTime = startTimeTime.ToString("HH:mm"),
                EndTime = endTime.ToString("HH:mm"),
                StartDate = startTimeTime,
                EndDate = endTime,
                NowText = _localizationService.Translate("Now"),
                TimeRemainingUntilActivityStarts = (startTimeTime.Date == DateTime.Now.Date) ? _rosterCommonMapper.FormatTimeDuration((int)DateTimeHelpers.MinutesBetweenTwoDates(DateTime.Now, startTimeTime)) : string.Empty,
                OwningOrgUnit = activity?.OwningOrgUnitShortName,
                Shift = activity?.TimePeriod,
                ShiftNameDisplay = DutiesForActivity(activity, personId)?.Any() != true ? activity?.Dutys?.Select(t => t.ShiftShortName).FirstOrDefault() : DutiesForActivity(activity, personId)?.Select(t => t.ShiftShortName).FirstOrDefault(),
                VacantStatus = activity?.VacantStatus,
                Notices = GetNoticesForActivity(activity, personId),
                Notes = activity?.Dutys?.SelectMany(duty => duty?.Notes?.Select(note => new DutyNote { DisplayUser = note?.CreatedBy, Created = note?.Created.ToString(), Text = note?.Text }) ?? Enumerable.Empty<DutyNote>()).OrderByDescending(n => n.DateCreated).ToList(),
                OtherDuties = GetOtherDutiesForActivity(activity, personId, startTimeTime, endTime, appFeatures, canShowOtherPeoplesGrade)?.ToList(),
                Name = activity?.ActivityName,
                UserDuty = GetUserDutyForActivity(activity, personId, startTimeTime, endTime, appFeatures, canShowOtherPeoplesGrade),
            };

            // HasNotes is false both when Notes is null and when it is empty.
            locationActivity.HasNotes = locationActivity.Notes?.Any() ?? false;

            if (activity?.Dutys != null)
            {
                // Only the first duty's ActivityDetails is read for activity-level notes, and
                // their dates are formatted as "dd MMM yyyy HH:mm". Without notes the result is an
                // empty list, not null.
                locationActivity.ActivityNotes = activity?.Dutys?.FirstOrDefault()?.ActivityDetails?.Notes == null ? new List<DutyNote>() : activity?.Dutys?.FirstOrDefault()?.ActivityDetails?.Notes
                    ?.Select(note => new DutyNote { DisplayUser = note?.CreatedBy, Created = note?.On.ToString("dd MMM yyyy HH:mm"), Text = note?.Text })
                    .OrderByDescending(n => n?.DateCreated)
                    .ToList();
            }

            locationActivity.HasActivityNotes = locationActivity.ActivityNotes?.Any() == true;
            // These two lists hold the people who supervise the current person and the people the
            // current person supervises, gathered across all duties.
            var supervisingDetailsList = new List<LoopPersonSupervisionDetails>();
            var supervisedDetailsList = new List<LoopPersonSupervisionDetails>();

            if (activity?.Dutys != null)
            {
                // For each duty only the person's first assignment is read. Duties where that
                // assignment has no supervisor add nothing.
                supervisingDetailsList.AddRange(activity?.Dutys?.Select(duty =>
                        duty?.Assignments?.FirstOrDefault(a => a.PersonID.ToString() == personId)?.SupervisorPersonDetails).Where(s => s != null).ToList());
                // Every supervised-person list found on the person's assignments is appended, so
                // supervised people from several duties are merged.
                foreach (var duty in activity?.Dutys)
                {
                    var supervisedPersonSupervisedDutyDetails = duty?.Assignments?.Where(a => (a?.PersonID.ToString()) == personId)?.FirstOrDefault()?.SupervisedPersonDetails;
                    if (supervisedPersonSupervisedDutyDetails != null)
                    {
                        supervisedDetailsList.AddRange(supervisedPersonSupervisedDutyDetails);
                    }
                }
            }

            // When several duties name a supervisor, only the first one found is used.
            var personSupervisionDetails = supervisingDetailsList.FirstOrDefault();

            // Supervision is attached only when the person has a real duty here. The Supervisor
            // object is built even without details, and then Name is just a single space.
            if (locationActivity.UserDuty?.AssignedPerson != null)
            {
                locationActivity.PersonSupervisor = new Supervisor
                {
                    Name = personSupervisionDetails?.Forename + " " + personSupervisionDetails?.Surname,
                    GradeShortName = personSupervisionDetails?.GradeShortName,
                    LocationName = personSupervisionDetails?.ActivityLocation,
                    WorkTelephone = personSupervisionDetails?.WorkTelephone,
                    SupervisorPhoto = personSupervisionDetails?.Photo?.PhotoData
                };

                if (locationActivity.HasSupervisor)
                {
                    // Copies the supervisor into a resource flagged as supervisor, so
                    // SetAssignedStaff can place it near the top of the staff list.
                    locationActivity.SupervisorDutyResource = new DutyResourceModel
                    {
                        FullName = locationActivity?.PersonSupervisor?.Name,
                        Grade = locationActivity?.PersonSupervisor?.GradeShortName,
                        ContactTelephone = locationActivity?.PersonSupervisor?.WorkTelephone,
                        IsSupervisor = true,
                        LocationName = locationActivity?.PersonSupervisor.LocationName,
                        ImageUrl = locationActivity?.PersonSupervisor?.SupervisorPhoto
                    };

                   // The person's own resource becomes the supervised member. SetAssignedStaff
                   // puts it first and leaves it out of the ordinary assigned staff.
                   locationActivity.UserDuty.AssignedPerson.HasSupervisor = true;
                   locationActivity.SupervisedDutyResource = locationActivity.UserDuty.AssignedPerson;
                }

                if (supervisedDetailsList != null && supervisedDetailsList.Count() > 0)
                {
                    // Each person the current person supervises becomes a resource flagged
                    // IsSupervising. SetAssignedStaff later places these near the top.
                    var supervisingList = new System.Collections.ObjectModel.ObservableCollection<DutyResourceModel>();
                    foreach (var supervised in supervisedDetailsList)
                    {
                        supervisingList.Add(new DutyResourceModel
                        {
                            FullName = supervised.Forename + " " + supervised.Surname,
                            Grade = supervised.GradeShortName,
                            LocationName = supervised.ActivityLocation,
                            ImageUrl = supervised.Photo?.PhotoData,
                            ContactTelephone = supervised.WorkTelephone,
                            IsSupervising = true
                        });
                    }
                    locationActivity.SupervisingResources = supervisingList;
                }
            }

            // This has to run after OtherDuties, UserDuty and the supervision resources are set,
            // because SetAssignedStaff reads all of them.
            SetAssignedStaff(locationActivity);
            _iconMapper.SetActivityIcons(locationActivity);

            // Duties with more "supervised" notices come first, then primary duties (true sorts
            // after false, so descending puts them first). Their assignments are flattened and
            // capped at 20 people. The query is deferred, so each use below runs it again and
            // builds new AssignedPerson objects.
            var assignedStaffList = activity?.Dutys?
                .OrderByDescending(d => d?.Notices?.Count(n => !string.IsNullOrEmpty(n?.Notice) && n.Notice?.ToLower() == "supervised"))
                .ThenByDescending(d => d?.RequirementTypeName?.ToLower() == RequirementType.Primary.ToString().ToLower())
                .SelectMany(duty => duty?.Assignments?.Select(person => new AssignedPerson(person, activity.VacantStatus, locationActivity, person.IsSameOrgUnit == true)) ?? Enumerable.Empty<AssignedPerson>())
                .Take(20);

            // The result is the current person first, then people from the same org unit, then
            // everyone else. Each group keeps the order above. For example, [X(other unit), Me,
            // Y(same unit)] becomes [Me, Y, X].
            var finalAssigmnentList = new List<AssignedPerson>();

            if (assignedStaffList.Any(a => a.PersonId.ToString() == personId))
            {
                finalAssigmnentList.Add(assignedStaffList.FirstOrDefault(a => a.PersonId.ToString() == personId));
            }

            finalAssigmnentList.AddRange(assignedStaffList.Where(a => a.PersonId.ToString() != personId && a.IsSameOrgUnit));
            finalAssigmnentList.AddRange(assignedStaffList.Where(a => a.PersonId.ToString() != personId && !a.IsSameOrgUnit));

            locationActivity.StaffShortList = finalAssigmnentList;

            return locationActivity;
        }

        /// <summary>
        /// Assigned entries are kept unless the entry is the supervised person while a supervisor
        /// exists, since that person is added at the top later. Unassigned entries are reduced to
        /// one per Grade. Every OtherDuties entry must have a non-null AssignedPerson.
        /// </summary>
        private void SetAssignedStaff(Activity model)
        {
            var assignedStaff = model.OtherDuties.Where(x => x.AssignedPerson.IsAssigned && !(x.AssignedPerson.PersonId == model?.SupervisedDutyResource?.PersonId && model?.HasSupervisor != false)).ToList();
            var unassignedStaff = model.OtherDuties.Where(x => !x.AssignedPerson.IsAssigned).DistinctBy(x => x.Grade).ToList();

            assignedStaff.AddRange(unassignedStaff);

            // The sort by Vacancies is stable, so entries with equal counts keep the
            // assigned-then-unassigned order.
            var resources = assignedStaff.OrderBy(x => x.Vacancies).Select(duty => duty.AssignedPerson).ToList();

            if (model?.SupervisingResources != null)
            {
                if (model?.SupervisingResources.Count > 0)
                {
                    // Inserting each supervised resource at index 0 reverses their order. For [A,
                    // B, C] the top becomes C, B, A, so the first element, A, ends up last in the
                    // section and gets the last-member flag.
                    model.SupervisingResources[0].IsSuperviseSectionLastMember = true;
                    foreach (var supervised in model.SupervisingResources)
                    {
                        supervised.IsSuperviseSectionMember = true;
                        resources.Insert(0, supervised);
                    }
                }    
            }

            if (model?.HasSupervisor ?? false)
            {
                model.SupervisorDutyResource.IsSuperviseSectionMember = true;
                // The supervisor closes the section only when nobody is supervised by the current
                // person. Otherwise the supervised resources inserted above mark the end.
                model.SupervisorDutyResource.IsSuperviseSectionLastMember = model?.SupervisingResources == null || model?.SupervisingResources.Count == 0;

                model.SupervisedDutyResource.IsSuperviseSectionMember = true;

                // The supervisor is inserted first and the supervised person after it, so the list
                // starts with the person, then the supervisor, then any supervised resources.
                resources.Insert(0, model?.SupervisorDutyResource);
                resources.Insert(0, model?.SupervisedDutyResource);
            }
            else if (model?.SupervisingResources != null)
            {
                if ( model?.SupervisingResources.Count > 0)
                {
                    // The first resource flagged as the current user is moved to the top; when
                    // none is present the list keeps its order.
                    var currentPerson = resources.FirstOrDefault(x => x.IsCurrentUser);
                    if (currentPerson != null)
                    {
                        // Every resource flagged as the current user is removed, not just the
                        // first. A single copy is then put back at the top.
                        resources.RemoveAll(x => x.IsCurrentUser);
                        currentPerson.IsSupervisorOrSupervised = true;
                        resources.Insert(0, currentPerson);
                    }
                }
            }

            model.HasAssignedStaff = resources.Any();
            model.AssignedStaff = resources;
        }

        /// <summary>
        /// Searches all duties in order and takes the person's first matching assignment. When
        /// there is none, it returns a blank LocationDuty rather than null.
        /// </summary>
        private LocationDuty GetUserDutyForActivity(LocationViewActivity activity, string personId, DateTime calculatedStart, DateTime calculatedEnd, AppFeatures appFeatures, bool canShowOtherPeoplesGrade)
        {
            var userDuty = activity?.Dutys?
                .Where(duty => duty?.Assignments?.Any() == true)
                .SelectMany(duty => duty?.Assignments?
                        .Where(da => da?.PersonID?.ToString()== personId)
                        .Select(a =>
                        {
                            var actualTimeOnDuty = _dutyNoticeMapper.GetDutyNoticesAsString(duty);

                            // This is null when either actual time is missing. The comparison
                            // below is then false, so no activity times are shown.
                            var actualTimeOnDutyAsTimespan = duty?.ActivityDetails?.ActualEnd - duty?.ActivityDetails?.ActualStart;

                            // Shows the actual start and end plus the minutes between them. For
                            // 08:00 to 12:30 that is "08:00 - 12:30" followed by the formatted 270
                            // minutes.
                            var activityTimesString = actualTimeOnDutyAsTimespan > TimeSpan.Zero ?
                                    $"{duty?.ActivityDetails?.ActualStart?.TimeOfDay.ToString(@"hh\:mm")} - {duty?.ActivityDetails?.ActualEnd?.TimeOfDay.ToString(@"hh\:mm")}" +
                                    $" {DateTimeHelpers.MinutesAsTimeString((int)actualTimeOnDutyAsTimespan.GetValueOrDefault().TotalMinutes)}" : string.Empty;

                            // The notice string is split on commas for ResourceNotices. Mandatory
                            // and Optional are 0 or 1 flags taken from the category name, ignoring
                            // case.
                            return new LocationDuty()
                            {
                                ResourceName = $"{a?.Forenames} {a?.Surname}",
                                ResourceUnit = !string.IsNullOrEmpty(duty.ResourcingOrgUnitShortName) ? duty.ResourcingOrgUnitShortName : string.Empty,
                                ShiftShortName = duty.ShiftShortName,
                                Start = duty.StartTime,
                                End = duty.EndTime,
                                Grade = duty.GradeSpecificationName,
                                ResourceNotices = !string.IsNullOrEmpty(actualTimeOnDuty) ? actualTimeOnDuty.Split(',').ToArray() : new string[] { },
                                WorkTime = duty.WorkTime > 0 ? DateTimeHelpers.MinutesAsTimeString(duty.WorkTime.Value) : string.Empty,
                                Mandatory = duty.FulfillmentCategoryName?.ToLower() == "mandatory" ? 1 : 0,
                                Optional = duty.FulfillmentCategoryName?.ToLower() == "optional"? 1 : 0,
                                RestTime = (duty.RestPeriods != null && duty.RestPeriods.Any() && duty.RestPeriods.Sum(restPeriod => restPeriod.Duration) > 0)
                                    ? $"{duty.RestPeriods.FirstOrDefault()?.Start} - {Convert.ToDateTime(duty.RestPeriods.FirstOrDefault()?.Start).AddMinutes(Convert.ToDouble(duty.RestPeriods.Sum(rp => rp.Duration.GetValueOrDefault()))).ToString("HH:mm")}  {DateTimeHelpers.MinutesAsTimeString(duty.RestPeriods.Sum(rp => rp.Duration.GetValueOrDefault()))}"
                                    : string.Empty,
                                ActivityTimes = activityTimesString,
                                HasActivityTimes = !String.IsNullOrWhiteSpace(activityTimesString),
                                UnitBankNote = duty.UnitBankNote,
                                AssignedPerson = _assignedStaffMapper.MapLocationDutyResource(a, duty, activity, appFeatures, canShowOtherPeoplesGrade),
                            };
                        })).FirstOrDefault();

            if (userDuty == null)
                userDuty = new LocationDuty();

            // This is worked out again so the blank fallback also gets a consistent false.
            userDuty.HasActivityTimes = !String.IsNullOrWhiteSpace(userDuty?.ActivityTimes);
            return userDuty;
        }

        /// <summary>
        /// Adds "notes" when any duty has notes or a unit bank note. Then it adds the lowercased
        /// notices of the person's first duty, skipping the primary marker and a second "notes". A
        /// person with no duty gets only the first part.
        /// </summary>
        private string[] GetNoticesForActivity(LocationViewActivity activity, string personId)
        {
            var notices = new List<string>();

            if (activity?.Dutys?.Any(duty => duty?.Notes?.Any() == true) == true || activity?.Dutys?.Any(duty => !string.IsNullOrEmpty(duty?.UnitBankNote)) == true)
            {
                notices.Add("notes");
            }

            var userDuty = activity?.Dutys?.FirstOrDefault(d => d?.Assignments?.Any() == true && d.Assignments.Any(a => a.PersonID.ToString()== personId));

            if (userDuty == null)
            {
                return notices.ToArray();
            }

            // A null notice string leaves the list as it is. Empty pieces left by the comma split
            // are skipped below.
            var dutyNotices = _dutyNoticeMapper.GetDutyNoticesAsString(userDuty)?.Split(',').ToList();

            if (dutyNotices != null)
            {
                foreach (var n in dutyNotices)
                {
                    if (!string.IsNullOrEmpty(n) && n.ToLower() != RequirementType.Primary.ToString().ToLower() && n.ToLower() != "notes")
                    {
                        notices.Add(n.ToLower());
                    }
                }
            }

            return notices.ToArray();
        }

        /// <summary>
        /// Prefers the person's own assignments. When the person has none, it uses the primary
        /// duties, whose first assignment of any person gives the time.
        /// </summary>
        private static TimeSpan StartTimeForDuties(LocationViewActivity activity, string personId)
        {
            return DutiesWithAssignmentsForActivity(activity, personId)?.Any() != true ? StartTimeForPrimaryDuties(PrimaryDutiesForActivity(activity)) : StartTimeForDutiesWithAssignments(DutiesWithAssignmentsForActivity(activity, personId), personId);
        }

        private static TimeSpan EndTimeForDuties(LocationViewActivity activity, string personId)
        {
            return DutiesWithAssignmentsForActivity(activity, personId)?.Any() != true ? EndTimeForPrimaryDuties(PrimaryDutiesForActivity(activity)) : EndTimeForDutiesWithAssignments(DutiesWithAssignmentsForActivity(activity, personId), personId);
        }

        /// <summary>
        /// Takes the actual start of the first assignment held by the person. A missing actual
        /// start counts as midnight. TimeSpan.MinValue is returned only when no assignment matches.
        /// </summary>
        private static TimeSpan StartTimeForDutiesWithAssignments(IEnumerable<LocationViewDuty> duties, string personId)
        {
            return duties?
                .SelectMany(duty => duty?.Assignments?.Where(a => a?.PersonID?.ToString() == personId)?.Select(a => a?.ActualDutyStart.GetValueOrDefault().TimeOfDay))
                .FirstOrDefault() ?? TimeSpan.MinValue;
        }

        /// <summary>
        /// Uses whoever holds the first assignment on the primary duties, not the current person.
        /// </summary>
        private static TimeSpan StartTimeForPrimaryDuties(IEnumerable<LocationViewDuty> duties)
        {
            return duties?.SelectMany(duty => duty?.Assignments?.Select(a => a?.ActualDutyStart.GetValueOrDefault().TimeOfDay)).FirstOrDefault() ?? TimeSpan.MinValue;
        }

        /// <summary>
        /// Works like the start-time lookup but reads the actual end time.
        /// </summary>
        private static TimeSpan EndTimeForDutiesWithAssignments(IEnumerable<LocationViewDuty> duties, string personId)
        {
            return duties?
                .SelectMany(duty => duty?.Assignments?.Where(a => a?.PersonID?.ToString() == personId)?.Select(a => a?.ActualDutyEnd.GetValueOrDefault().TimeOfDay))
                .FirstOrDefault() ?? TimeSpan.MinValue;
        }

        private static TimeSpan EndTimeForPrimaryDuties(IEnumerable<LocationViewDuty> duties)
        {
            return duties?
                .SelectMany(duty => duty?.Assignments?.Select(a => a.ActualDutyEnd.GetValueOrDefault().TimeOfDay))
                .FirstOrDefault() ?? TimeSpan.MinValue;

        }

        /// <summary>
        /// Returns null only when the activity or its duties are null. A duty that is both the
        /// person's and primary appears twice, which does not matter to callers that only test Any
        /// or take the first item.
        /// </summary>
        private static IEnumerable<LocationViewDuty> DutiesForActivity(LocationViewActivity activity, string personId)
        {
            var assignedDuties = DutiesWithAssignmentsForActivity(activity, personId);
            if (assignedDuties == null)
            {
                return null;
            }
            return assignedDuties.Concat(PrimaryDutiesForActivity(activity));
        }

        /// <summary>
        /// A duty counts when any of its assignments has a PersonID whose text equals personId.
        /// </summary>
        private static IEnumerable<LocationViewDuty> DutiesWithAssignmentsForActivity(LocationViewActivity activity, string personId)
        {
            return activity?.Dutys?.Where(duty => duty?.Assignments?.Any(a => a?.PersonID.ToString() == personId) == true);
        }

        /// <summary>
        /// Primary means the requirement type name equals RequirementType.Primary's name, ignoring
        /// case, and the duty has at least one assignment.
        /// </summary>
        private static IEnumerable<LocationViewDuty> PrimaryDutiesForActivity(LocationViewActivity activity)
        {
            return activity?.Dutys?.Where(duty => duty?.RequirementTypeName?.ToLower() == RequirementType.Primary.ToString().ToLower() && duty?.Assignments?.Any() == true);
        }

        /// <summary>
        /// activity.Dutys must be non-null here. Vacant duties are those with no assignments,
        /// status "vacant" (ignoring case) and a category set. The group key includes the duty
        /// object itself, so two duties share a group only when they compare equal.
        /// </summary>
        private IEnumerable<LocationDuty> GetOtherDutiesForActivity(LocationViewActivity activity, string personId, DateTime start, DateTime end, AppFeatures appFeatures, bool canShowOtherPeoplesGrade)
        {
            var notAssignedDuties = activity.Dutys.Where(duty => (duty.Assignments == null || duty.Assignments?.Count == 0) && !string.IsNullOrWhiteSpace(duty.FulfillmentStatusName) && duty.FulfillmentStatusName?.ToLower() == "vacant" && !string.IsNullOrWhiteSpace(duty.FulfillmentCategoryName))
                .GroupBy(vacantDuty => new
                {
                    vacantDuty.ResourcingOrgUnitShortName,
                    vacantDuty.StartTime,
                    vacantDuty.EndTime,
                    vacantDuty.GradeSpecificationName,
                    vacantDuty.ShiftShortName,
                    vacantDuty.RequirementTypeName,
                    vacantDuty.Notices,
                    vacantDuty,
                    notice = _dutyNoticeMapper.GetDutyNoticesAsString(vacantDuty),
                })
                .Select(d => new LocationDuty
                {
                    ResourceName = d.Key?.ResourcingOrgUnitShortName,
                    ResourceUnit = d.Key?.ResourcingOrgUnitShortName,
                    ShiftShortName = d.Key?.ShiftShortName,
                    Start = d.Key?.StartTime,
                    End = d.Key?.EndTime,
                    Vacancies = d.Key?.notice?.Contains("primary") == true ? 1 : d.Count(),
                    Grade = d.Key?.GradeSpecificationName,
                    FulfillmentStatus = DutyFulfillmentStatusEnum.Vacant.ToString().ToLower(),
                    Mandatory = d.Count(x => !String.IsNullOrEmpty(x.FulfillmentCategoryName) && (x.FulfillmentCategoryName?.ToLower() == FulfillmentCategoryEnum.Mandatory.ToString().ToLower())),
                    Optional = d.Count(x => !String.IsNullOrEmpty(x.FulfillmentCategoryName) && (x.FulfillmentCategoryName?.ToLower() == FulfillmentCategoryEnum.Optional.ToString().ToLower())),
                    IsPrimary = !String.IsNullOrEmpty(d.Key?.RequirementTypeName) && d.Key?.RequirementTypeName?.ToLower() == RequirementType.Primary.ToString().ToLower(),
                    IsSupervised = d.Key?.Notices?.Count(n => !String.IsNullOrEmpty(n?.Notice) && n.Notice?.ToLower() == "supervised") > 0,
                    AssignedPerson = _assignedStaffMapper.MapLocationDutyResource(null, d.Key.vacantDuty, activity, appFeatures, canShowOtherPeoplesGrade)
                })
                .ToList();

            // An unassigned entry shows, as its avatar text, how many unassigned vacant entries
            // share its grade. Three such entries of one grade each show "3".
            foreach (var duty in notAssignedDuties)
            {
                if (!duty.AssignedPerson.IsAssigned)
                {
                    duty.AssignedPerson.FullNameForAvatar = notAssignedDuties.Count(x => x.Grade == duty.Grade && !x.AssignedPerson.IsAssigned).ToString();
                }
                else
                {
                    duty.AssignedPerson.FullNameForAvatar = duty.AssignedPerson.FullName;
                }
            }

            // Makes one entry per assignment across all duties, capped at 20. Unlike the user
            // duty, RestTime here is only the formatted total of the rest durations.
            var assignedDuties = activity.Dutys?
                .Where(duty => duty?.Assignments?.Any() == true)
                .SelectMany(duty => duty.Assignments.Select(a =>
                {
                    var dutyNotices = _dutyNoticeMapper.GetDutyNoticesAsString(duty);

                    var actualTimeOnDutyAsTimespan = duty?.ActivityDetails?.ActualEnd - duty?.ActivityDetails?.ActualStart;

                    var activityTimesString = actualTimeOnDutyAsTimespan > TimeSpan.Zero ?
                            $"{duty?.ActivityDetails?.ActualStart?.TimeOfDay.ToString(@"hh\:mm")} - {duty?.ActivityDetails?.ActualEnd?.TimeOfDay.ToString(@"hh\:mm")}" +
                            $" {DateTimeHelpers.MinutesAsTimeString((int)actualTimeOnDutyAsTimespan.GetValueOrDefault().TotalMinutes)}" : string.Empty;

                    return new LocationDuty
                    {
                        ResourceName = $"{a.Forenames} {a.Surname}",
                        ResourceUnit = !string.IsNullOrEmpty(duty.ResourcingOrgUnitShortName) ? duty.ResourcingOrgUnitShortName : string.Empty,
                        ShiftShortName = duty.ShiftShortName,
                        Start = duty.StartTime,
                        End = duty.EndTime,
                        Grade = duty.GradeSpecificationName,
                        ResourceNotices = !string.IsNullOrEmpty(dutyNotices) ? dutyNotices.Split(',').ToArray() : new string[] { },
                        WorkTime = duty.WorkTime > 0 ? DateTimeHelpers.MinutesAsTimeString(duty.WorkTime.Value) : string.Empty,
                        Mandatory = duty.FulfillmentCategoryName?.ToLower() == "mandatory" ? 1 : 0,
                        Optional = duty.FulfillmentCategoryName?.ToLower() == "optional" ? 1 : 0,
                        FulfillmentStatus = duty.FulfillmentStatusName,
                        RestTime = duty.RestPeriods?.Any() == true && duty.RestPeriods?.Sum(restPeriod => restPeriod?.Duration) > 0 ? DateTimeHelpers.MinutesAsTimeString(duty.RestPeriods?.Sum(rp => rp?.Duration ?? 0)) : string.Empty,
                        ActivityTimes = activityTimesString,
                        HasActivityTimes = !String.IsNullOrWhiteSpace(activityTimesString),
                        AssignedPerson = _assignedStaffMapper.MapLocationDutyResource(a, duty, activity, appFeatures, canShowOtherPeoplesGrade),
                        IsPrimary = !string.IsNullOrEmpty(duty.RequirementTypeName) && duty.RequirementTypeName?.ToLower() == RequirementType.Primary.ToString().ToLower(),
                        IsSupervised = duty.Notices?.Count(n => !string.IsNullOrEmpty(n?.Notice) && n.Notice?.ToLower() == "supervised") > 0
                    };
                }))
                .Take(20)
                .ToList();

            // Entries whose notices include "supervised" come first, then fewer vacancies, then
            // entries with a "primary" notice. The match is exact and case-sensitive. The result
            // is still a deferred ordered sequence.
            return assignedDuties.Concat(notAssignedDuties)
                .OrderByDescending(duty => duty?.ResourceNotices?.Contains("supervised"))
                .ThenBy(duty => duty?.Vacancies)
                .ThenByDescending(duty => duty?.ResourceNotices?.Contains("primary"));
        }
    }
}
