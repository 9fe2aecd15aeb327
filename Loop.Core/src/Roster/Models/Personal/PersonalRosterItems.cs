/*
 * Gathers one person's roster entries of several kinds for a calendar day and decides which kinds
 * to show. Update turns the filter, the day's feature switches and whether each list has entries
 * into one Has flag per kind. Both Get methods call it first, join the lists whose flags are set,
 * record Count, set activity-name visibility on assigned duties, then sort by OrderPriority and
 * Date. The calendar-day variant leaves out availabilities and unavailabilities and caps the
 * result. The count method reads the flags from the last Update, so it only reflects a prior Get
 * call.
 */
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Features;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.ExternalCalendar;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.Personal
{
    public class PersonalRosterItems : ObservableObject
    {
        /// <summary>
        /// Default cap for GetFilteredItemsForCalendarDay: with 6 matching items, only the first 4
        /// after sorting are returned.
        /// </summary>
        private const int MaxDutiesForCalendarDay = 4;

        private List<AssignedDutyForPerson> _assignedDuties;
        private List<CancelledAssignmentForPerson> _cancelledAssignments;
        private List<DeniedRequestForPerson> _deniedDutyRequests;
        private List<NonEffectiveForPerson> _nonEffective;
        private List<AvailabilityForPerson> _availabilities;
        private List<UnAvailabilityForPerson> _unAvailabilities;
        private PublicHoliday _publicHoliday;
        private List<CloudStaffAssignedDutyForPerson> _cloudStaffassignedDuties;
        private List<ExternalCalendarEventDutyModel> _externalCalendarEvents;
        private bool _hasAssignedDuties;
        private bool _hasCancelledAssignments;
        private bool _hasDeniedDutyRequests;
        private bool _hasNonEffective;
        private bool _hasAvailabilities;
        private bool _hasUnAvailabilities;
        private bool _hasPublicHoliday;
        private bool _hasCloudStaffAssignedDuties;
        private bool _hasExternalCalendarEvents;

        /// <summary>
        /// Size of the list gathered by the last Get call, taken before any cap; 0 until a Get call
        /// runs.
        /// </summary>
        public int Count { get; private set; }

        /// <summary>
        /// When null, Update clears every Has flag, so both Get methods return an empty list
        /// whatever the lists hold.
        /// </summary>
        public CalendarDay CalendarDay { get; set; }

        public List<AssignedDutyForPerson> AssignedDuties
        {
            get => _assignedDuties;
            set => SetProperty(ref _assignedDuties, value);
        }

        public List<CancelledAssignmentForPerson> CancelledAssignments
        {
            get => _cancelledAssignments;
            set => SetProperty(ref _cancelledAssignments, value);
        }

        public List<DeniedRequestForPerson> DeniedDutyRequests
        {
            get => _deniedDutyRequests;
            set => SetProperty(ref _deniedDutyRequests, value);
        }
        public List<NonEffectiveForPerson> NonEffective
        {
            get => _nonEffective;
            set => SetProperty(ref _nonEffective, value);
        }

        public List<AvailabilityForPerson> Availabilities
        {
            get => _availabilities;
            set => SetProperty(ref _availabilities, value);
        }

        public List<UnAvailabilityForPerson> UnAvailabilities
        {
            get => _unAvailabilities;
            set => SetProperty(ref _unAvailabilities, value);
        }

        public PublicHoliday PublicHoliday
        {
            get => _publicHoliday;
            set => SetProperty(ref _publicHoliday, value);
        }

        public List<CloudStaffAssignedDutyForPerson> CloudStaffAssignedDuties
        {
            get => _cloudStaffassignedDuties;
            set => SetProperty(ref _cloudStaffassignedDuties, value);
        }

        public List<ExternalCalendarEventDutyModel> ExternalCalendarEvents
        {
            get => _externalCalendarEvents;
            set => SetProperty(ref _externalCalendarEvents, value);
        }

        /// <summary>
        /// The Has flags are recomputed on every Update, so a value set from outside lasts only
        /// until the next Get call.
        /// </summary>
        public bool HasAssignedDuties
        {
            get => _hasAssignedDuties;
            set => SetProperty(ref _hasAssignedDuties, value);
        }

        public bool HasCancelledAssignments
        {
            get => _hasCancelledAssignments;
            set => SetProperty(ref _hasCancelledAssignments, value);
        }

        public bool HasDeniedDutyRequests
        {
            get => _hasDeniedDutyRequests;
            set => SetProperty(ref _hasDeniedDutyRequests, value);
        }

        public bool HasNonEffective
        {
            get => _hasNonEffective;
            set => SetProperty(ref _hasNonEffective, value);
        }

        public bool HasAvailabilities
        {
            get => _hasAvailabilities;
            set => SetProperty(ref _hasAvailabilities, value);
        }

        public bool HasUnAvailabilities
        {
            get => _hasUnAvailabilities;
            set => SetProperty(ref _hasUnAvailabilities, value);
        }

        /// <summary>
        /// Set by Update, but neither Get method adds the holiday to its result.
        /// </summary>
        public bool HasPublicHoliday
        {
            get => _hasPublicHoliday;
            set => SetProperty(ref _hasPublicHoliday, value);
        }

        public bool HasCloudStaffAssignedDuties
        {
            get => _hasCloudStaffAssignedDuties;
            set => SetProperty(ref _hasCloudStaffAssignedDuties, value);
        }

        public bool HasExternalCalendarEvents
        {
            get => _hasExternalCalendarEvents;
            set => SetProperty(ref _hasExternalCalendarEvents, value);
        }

        /// <summary>
        /// Each flag becomes true only when its list is non-null and non-empty and, for most kinds,
        /// the filter is non-null with its switch on; cancelled duties, denied requests and
        /// availabilities also need the day's feature switches. With a null filter only the public
        /// holiday and external events flags can be true.
        /// </summary>
        public void Update(PersonalRosterFilter filterSettings)
        {
            if (CalendarDay == null)
            {
                HasAssignedDuties = false;
                HasCancelledAssignments = false;
                HasDeniedDutyRequests = false;
                HasNonEffective = false;
                HasAvailabilities = false;
                HasUnAvailabilities = false;
                HasPublicHoliday = false;
                HasCloudStaffAssignedDuties = false;
                HasExternalCalendarEvents = false;
            }
            else
            {
                // Gives the feature reads below an object to read; this writes onto the
                // CalendarDay object itself, so later readers of it see the replacement.
                if (CalendarDay.AppFeatures == null)
                {
                    CalendarDay.AppFeatures = AppFeatures.EmptyAppFeatures();
                }

                // Booked duties, non-effective entries and cloud staff duties all use
                // ShowBookedDutiesAndUnAvailabilities, so turning it off hides the three together.
                HasAssignedDuties = AssignedDuties != null && AssignedDuties.Any()
                    && filterSettings != null && filterSettings.ShowBookedDutiesAndUnAvailabilities;
                // Needs both the filter switch and the feature: ShowCancelledDuties on with
                // CanViewCancelledDuties disabled still gives false.
                HasCancelledAssignments = CancelledAssignments != null && CancelledAssignments.Any()
                    && filterSettings != null && filterSettings.ShowCancelledDuties && CalendarDay.AppFeatures.CanViewCancelledDuties.IsEnabled;
                HasDeniedDutyRequests = DeniedDutyRequests != null && DeniedDutyRequests.Any()
                    && filterSettings != null && filterSettings.ShowDeclinedDutyRequests && CalendarDay.AppFeatures.CanViewDeniedDutyRequests.IsEnabled;
                HasNonEffective = NonEffective != null && NonEffective.Any()
                    && filterSettings != null && filterSettings.ShowBookedDutiesAndUnAvailabilities;
                // Passes if either substantive or bank availability is enabled; the unavailability
                // flag below uses the same filter switch but checks no feature.
                HasAvailabilities = Availabilities != null && Availabilities.Any() && filterSettings != null
                    && filterSettings.ShowAvailabilitiesExcludingBank
                    && (CalendarDay.AppFeatures.SubstantiveAvailability.IsEnabled || CalendarDay.AppFeatures.BankAvailability.IsEnabled);
                HasUnAvailabilities = UnAvailabilities != null && UnAvailabilities.Any()
                    && filterSettings != null && filterSettings.ShowAvailabilitiesExcludingBank;
                // Depends only on the holiday being set; the filter and features play no part.
                HasPublicHoliday = PublicHoliday != null;
                HasCloudStaffAssignedDuties = CloudStaffAssignedDuties != null && CloudStaffAssignedDuties.Any()
                    && filterSettings != null && filterSettings.ShowBookedDutiesAndUnAvailabilities;
                // External events ignore the filter, so they count whenever the list has an entry.
                HasExternalCalendarEvents = ExternalCalendarEvents != null && ExternalCalendarEvents.Any();
            }

        }

        /// <summary>
        /// Like GetItems, but never adds availabilities or unavailabilities and returns only the
        /// first maxDutiesForCalendarDay items after sorting; a cap of 0 or less gives an empty
        /// list, as Take yields nothing for such counts.
        /// </summary>
        public List<IRosterItem> GetFilteredItemsForCalendarDay(PersonalRosterFilter filter, int maxDutiesForCalendarDay = MaxDutiesForCalendarDay)
        {
            Update(filter);
            var result = new List<IRosterItem>();

            Count = 0;

            if (HasAssignedDuties)
            {
                result.AddRange(AssignedDuties);
            }

            if (HasCancelledAssignments)
            {
                result.AddRange(CancelledAssignments);

            }

            if (HasDeniedDutyRequests)
            {
                result.AddRange(DeniedDutyRequests);
            }

            if (HasNonEffective)
            {
                result.AddRange(NonEffective);
            }

            if (HasCloudStaffAssignedDuties)
            {

                result.AddRange(CloudStaffAssignedDuties);
            }

            if (HasExternalCalendarEvents)
            {
                result.AddRange(ExternalCalendarEvents);
            }

            // Count holds the total before the cap: 3 duties and 2 external events give Count 5,
            // while at most 4 items are returned by default.
            Count += result.Count;

            // With a null filter this step is skipped, and each duty keeps its current
            // IsActivityNameVisible.
            if (filter != null)
            {
                SetActivityNameVisibility(filter.ShowActivityName, result);
            }

            // LINQ ordering is stable, so items with equal priority and date keep the order in
            // which their kinds were added above.
            return result
                .OrderBy(x => x.OrderPriority)
                .ThenBy(x => x.Date)
                .Take(maxDutiesForCalendarDay).ToList();
        }

        /// <summary>
        /// Returns every item whose kind passed Update, including availabilities and
        /// unavailabilities, with no cap, so Count equals the length of the returned list.
        /// </summary>
        public List<IRosterItem> GetItems(PersonalRosterFilter filter)
        {
            Update(filter);
            var result = new List<IRosterItem>();

            if (HasAssignedDuties)
            {
                result.AddRange(AssignedDuties);
            }

            if (HasCancelledAssignments)
            {
                result.AddRange(CancelledAssignments);

            }

            if (HasDeniedDutyRequests)
            {
                result.AddRange(DeniedDutyRequests);
            }

            if (HasNonEffective)
            {
                result.AddRange(NonEffective);
            }

            if (HasAvailabilities)
            {
                result.AddRange(Availabilities);
            }
            if (HasUnAvailabilities)
            {
                result.AddRange(UnAvailabilities);
            }

            if (HasCloudStaffAssignedDuties)
            {
                result.AddRange(CloudStaffAssignedDuties);
            }

            if (HasExternalCalendarEvents)
            {
                result.AddRange(ExternalCalendarEvents);
            }

            Count = result.Count;

            if (filter != null)
            {
                SetActivityNameVisibility(filter.ShowActivityName, result);
            }

            return result.OrderBy(x => x.OrderPriority).ThenBy(x => x.Date).ToList();
        }

        /// <summary>
        /// Counts the items of every other kind that the Has flags let in, as both Get methods do.
        /// For example, after GetItems with Count 7, 2 availabilities and 1 unavailability, this
        /// gives 4, and after GetFilteredItemsForCalendarDay it equals Count.
        /// </summary>
        public int GetPersonalRosterItemsCountWithoutAvailabilitiesAndUnAvailabilities()
        {
            // Reads the flags left by the last Update without calling it, so the sum can lag if
            // lists or the filter changed since; a true flag means that list was non-empty at that
            // Update.
            return (HasAssignedDuties ? AssignedDuties.Count : 0) + (HasCancelledAssignments ? CancelledAssignments.Count : 0)
                + (HasDeniedDutyRequests ? DeniedDutyRequests.Count : 0) + (HasNonEffective ? NonEffective.Count : 0)
                + (HasCloudStaffAssignedDuties ? CloudStaffAssignedDuties.Count : 0) + (HasExternalCalendarEvents ? ExternalCalendarEvents.Count : 0);
        }

        /// <summary>
        /// Writes ShowActivityName onto assigned duties, including subclasses such as
        /// TimesheetAssignedDutyForPerson; other item kinds are skipped. The two branches differ
        /// only in the value passed.
        /// </summary>
        private void SetActivityNameVisibility(bool showActivityName, List<IRosterItem> result)
        {
            if (showActivityName)
            {
                result.ForEach(activity =>
                {
                    if (!(activity is AssignedDutyForPerson assignedDutyForPerson)) return;

                    SetVisibility(assignedDutyForPerson, true);
                });
            }
            else
            {
                result.ForEach(activity =>
                {
                    if (!(activity is AssignedDutyForPerson assignedDutyForPerson)) return;

                    SetVisibility(assignedDutyForPerson, false);
                });
            }
        }

        /// <summary>
        /// Changes only duties with IsActivity set; a duty with IsActivity false keeps its
        /// IsActivityNameVisible whatever the filter says.
        /// </summary>
        private void SetVisibility(AssignedDutyForPerson assignedDutyForPerson, bool isActivityNameVisible)
        {
            if (assignedDutyForPerson.IsActivity)
            {
                assignedDutyForPerson.IsActivityNameVisible = isActivityNameVisible;
            }
        }
    }
}
