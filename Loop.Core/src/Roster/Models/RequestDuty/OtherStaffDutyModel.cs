/*
 * Describes one duty held by other staff as a bindable row. Its shift, requirement, team and
 * profile fields raise change notifications through SetProperty. Four setters also derive a
 * matching Has flag from the value they store: the staff collection, the person name, and the two
 * formatted time strings. Through IExpandableRosterItem, IsExpanded, IsSelected and DetailsLoaded
 * hold per-row view state.
 */
using System;
using System.Linq;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.RequestDuty
{
    public class OtherStaffDutyModel : ObservableObject, IExpandableRosterItem
    {
        /// <summary>
        /// A new GUID string per instance unless overwritten, so Id is not tied to the duty itself.
        /// </summary>
        public string Id { get; set; } = Guid.NewGuid().ToString();

        public bool DetailsLoaded
        {
            get => _detailsLoaded;
            set => SetProperty(ref _detailsLoaded, value);
        }

        public bool IsExpanded
        {
            get => _isExpanded;
            set => SetProperty(ref _isExpanded, value);
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public string ShiftName
        {
            get => _shiftName;
            set => SetProperty(ref _shiftName, value);
        }

        public string ShiftStartEndTime
        {
            get => _shiftStartEndTime;
            set => SetProperty(ref _shiftStartEndTime, value);
        }

        /// <summary>
        /// ShiftWorkTime and ShiftRestTime are raw ints that notify on change. WorkTimeFormatted
        /// and RestTimeFormatted hold the display text and are not derived from them.
        /// </summary>
        public int ShiftWorkTime
        {
            get => _shiftWorkTime;
            set => SetProperty(ref _shiftWorkTime, value);
        }

        public int ShiftRestTime
        {
            get => _shiftRestTime;
            set => SetProperty(ref _shiftRestTime, value);
        }

        public string RequirementName
        {
            get => _requirementName;
            set => SetProperty(ref _requirementName, value);
        }

        public string TeamName
        {
            get => _teamName;
            set => SetProperty(ref _teamName, value);
        }

        public string ActivityProfileName
        {
            get => _activityProfileName;
            set => SetProperty(ref _activityProfileName, value);
        }

        public bool HasAssignedStaff
        {
            get => _hasAssignedStaff;
            set => SetProperty(ref _hasAssignedStaff, value);
        }

        public ObservableRangeCollection<DutyResourceModel> AssignedStaff
        {
            get => _assignedStaff;
            set
            {
                SetProperty(ref _assignedStaff, value);
                // Recomputed after the store: null or an empty collection gives false, and one or
                // more items gives true. The flag is evaluated only at assignment, so items added
                // later to the same collection leave it unchanged.
                HasAssignedStaff = _assignedStaff?.Any() ?? false;
            }
        }

        public bool HasAssignedPerson
        {
            get => _hasAssignedPerson;
            set => SetProperty(ref _hasAssignedPerson, value);
        }

        public string AssignedPersonName
        {
            get => _assignedPersonName;
            set
            {
                SetProperty(ref _assignedPersonName, value);
                // Null, empty or whitespace-only text gives false; any visible character gives
                // true.
                HasAssignedPerson = !string.IsNullOrWhiteSpace(_assignedPersonName);
            }
        }

        public string WorkTimeFormatted
        {
            get => _workTimeFormatted;
            set
            {
                SetProperty(ref _workTimeFormatted, value);
                // Same whitespace rule as the person name: any non-blank text sets HasWorkTime
                // true, and "" or null sets it false.
                HasWorkTime = !string.IsNullOrWhiteSpace(_workTimeFormatted);
            }
        }
        
        public string RestTimeFormatted
        {
            get => _restTimeFormatted;
            set
            {
                SetProperty(ref _restTimeFormatted, value);
                HasRestTime = !string.IsNullOrWhiteSpace(_restTimeFormatted);
            }
        }

        /// <summary>
        /// HasWorkTime and HasRestTime have public setters, so a caller can override them. The next
        /// assignment of the matching formatted text recomputes them.
        /// </summary>
        public bool HasWorkTime
        {
            get => _hasWorkTime;
            set => SetProperty(ref _hasWorkTime, value);
        }

        public bool HasRestTime
        {
            get => _hasRestTime;
            set => SetProperty(ref _hasRestTime, value);
        }

        /// <summary>
        /// ShiftStartTime and ShiftEndTime are plain auto-properties that raise no notification,
        /// and ShiftStartEndTime is not built from them here.
        /// </summary>
        public string ShiftStartTime { get; set; }

        public string ShiftEndTime { get; set; }

        public bool IsPriority
        {
            get => _isPriority;
            set => SetProperty(ref _isPriority, value);
        }

        /// <summary>
        /// Starts false; no member of this class sets it to true.
        /// </summary>
        private bool _detailsLoaded = false;
        private bool _isExpanded;
        private bool _isSelected;

        private string _shiftName;
        private string _shiftStartEndTime;
        private int _shiftWorkTime;
        private int _shiftRestTime;
        private string _requirementName;
        private string _teamName;
        private string _activityProfileName;

        private bool _hasAssignedStaff;
        private ObservableRangeCollection<DutyResourceModel> _assignedStaff;

        private bool _hasAssignedPerson;
        private string _assignedPersonName;

        private string _workTimeFormatted;
        private string _restTimeFormatted;
        private bool _hasWorkTime;
        private bool _hasRestTime;
        private bool _isPriority;
    }
}
