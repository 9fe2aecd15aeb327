/*
 * Holds one duty assigned to another staff member: its dates, activity, shift, times, units, and
 * the person's name and grade, all as plain properties.
 */
using System;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.RequestDuty
{
    public class OtherAssignedStaffDuty : ObservableObject
    {
        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public string ActivityFullName { get; set; }

        public string ActivityName { get; set; }

        public string ShiftId { get; set; }

        public string WorkTime { get; set; }

        public string RestTime { get; set; }

        public string WorkUnit { get; set; }

        public string AssignmentUnit { get; set; }

        public string PersonName { get; set; }

        public string PersonSurname { get; set; }

        public string PersonGrade { get; set; }

        /// <summary>
        /// Only this flag and IsGroupedHeaderVisible raise change notifications through
        /// SetProperty. Changing any property above after binding does not refresh a bound view.
        /// </summary>
        public bool IsExpanded
        {
            get => _isExpanded;
            set => SetProperty(ref _isExpanded, value);
        }

        public bool IsGroupedHeaderVisible
        {
            get => _isGroupedHeaderVisible;
            set => SetProperty(ref _isGroupedHeaderVisible, value);
        }

        private bool _isExpanded;

        private bool _isGroupedHeaderVisible;
    }
}
