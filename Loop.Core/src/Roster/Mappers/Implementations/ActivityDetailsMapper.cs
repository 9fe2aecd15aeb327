/*
 * Copies fetched activity details onto a roster item when that item is a duty. Other items and
 * null input come back unchanged. Assigned staff are built by the injected staff mapper before the
 * duty's fields are written. The same instance is returned, so callers see the updates through
 * either reference.
 */
using Loop.Core.Abstractions;
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using System.Collections.ObjectModel;
using AppFeatures = Loop.Core.Features.AppFeatures;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class ActivityDetailsMapper: IActivityDetailsMapper
    {
        private readonly ILocalizationService _localizationService;
        private readonly IAssignedStaffMapper _assignedStaffMapper;

        public ActivityDetailsMapper(ILocalizationService localizationService, IAssignedStaffMapper assignedStaffMapper)
        {
            _localizationService = localizationService;
            _assignedStaffMapper = assignedStaffMapper;
        }

        /// <summary>
        /// Changes and returns the passed instance rather than a copy. A non-duty item passes
        /// through untouched even when details are present.
        /// </summary>
        public IRosterItem MapActivityDetails(IRosterItem rosterItem, ActivityDetails activityDetails, AppFeatures appFeatures, bool canShowOtherPeoplesGrade)
        {
            // until we have a better way to handle this we need this cast
            DutyModel duty = null;
            if (rosterItem is DutyModel dutyModel)
            {
                duty = dutyModel;
            }

            // A null item already fails the type test above and leaves duty null, so this check
            // only decides whether to skip the mapping.
            if (activityDetails == null || rosterItem == null)
            {
                return rosterItem;
            }

            if (duty != null)
            {
                var assignedStaff = _assignedStaffMapper.MapAssignedStaff(duty, activityDetails, appFeatures, canShowOtherPeoplesGrade);

                // Uses the nested activity's Id first, then the top-level ActivityId converted to
                // text.
                duty.ActivityId = activityDetails.Activity?.Id ?? activityDetails.ActivityId.ToString() ?? duty.ActivityId;
                duty.ActivityName = activityDetails.Name;
                duty.ActivityStatusName = activityDetails.Status;
                // With no primary assignment, all four contact fields become null, which clears
                // any values the duty already had.
                duty.ContactPerson = activityDetails.DutyActivityPrimaryAssignment?.PersonName;
                duty.ContactTelephone = activityDetails.DutyActivityPrimaryAssignment?.ContactNumber;
                duty.ContactEmailAddress = activityDetails.DutyActivityPrimaryAssignment?.EmailAddress;
                duty.PersonId = activityDetails.DutyActivityPrimaryAssignment?.PersonId;
                duty.StartDate = rosterItem.StartDate;
                duty.EndDate = rosterItem.EndDate;
                // Two separate collections are built from the same sequence. Adding or removing in
                // one leaves the other alone, although both hold the same elements.
                duty.AssignedStaff = new ObservableCollection<DutyResourceModel>(assignedStaff);
                duty.ResourcesForDuty = new ObservableCollection<DutyResourceModel>(assignedStaff);
            }

            return rosterItem;
        }
    }
}
