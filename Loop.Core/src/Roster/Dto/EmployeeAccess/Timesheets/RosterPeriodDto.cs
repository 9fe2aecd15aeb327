using System;
using System.Collections.Generic;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Personal;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Dto.EmployeeAccess.Timesheets
{
    /// <summary>
    /// One roster week that timesheets can be entered for; the user picks one from a list.
    /// </summary>
    public class RosterPeriodDto : ObservableObject
    {
        private bool _isSelected;

        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        /// <summary>
        /// The week as shown in the list, e.g. "03 Jan - 09 Jan".
        /// </summary>
        public string WeekPeriod => $"{StartDate:dd MMM} - {EndDate:dd MMM}";

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }

    /// <summary>
    /// The duties and unavailabilities of one posting in one week, with the hours left.
    /// </summary>
    public class HoursAssignmentsWeekDto
    {
        public List<LoopDutyAssignmentsLoopDutyAssignment> Duties { get; set; }
        public List<LoopNonEffective> NonEffectives { get; set; }
        public string NetTimeLeftInMinutes { get; set; }
    }

    /// <summary>
    /// A posting's week mapped for the timesheets page. NetTimeLeft is in minutes.
    /// </summary>
    public class TimesheetPostingWeekModel
    {
        public string NetTimeLeft { get; set; }
        public List<IRosterItem> Duties { get; set; }
        public List<NonEffectiveForPerson> NonEffectives { get; set; }
    }
}
