/*
 * Extends a non-effective entry with timesheet data: text start, end and titles, a class name,
 * status flags, a removal flag, an organisational unit name and default start and end DateTime
 * values. Every property except NonEffectivePayrollState is backed by a field and set through the
 * base SetProperty helper.
 */
using System;
using Loop.Core.Roster.Enums;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.Personal
{
    public class TimesheetNonEffectiveForPerson : NonEffectiveForPerson
    {
        private string _start;
        private string _end;
        private string _title;
        private string _fullTitle;
        private string _className;
        private bool _isNonEffective;
        private bool _isStudyDay;
        private bool _isOtherLeave;
        private bool _isApproved;
        private bool _isAwaitingApproval;
        private bool _canBeRemoved;
        private DateTime _defaultStartTime;
        private DateTime _defaultEndTime;
        private string _orgUnitName;

        /// <summary>
        /// Plain auto-property, unlike the rest of this class, so it does not go through
        /// SetProperty.
        /// </summary>
        public NonEffectivePayrollState NonEffectivePayrollState { get; set; }

        /// <summary>
        /// Start and End are text, held apart from DefaultStartDate and DefaultEndDate; nothing
        /// here keeps the two pairs in step.
        /// </summary>
        public string Start
        {
            get => _start;
            set => SetProperty(ref _start, value);
        }

        public string End
        {
            get => _end;
            set => SetProperty(ref _end, value);
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string FullTitle
        {
            get => _fullTitle;
            set => SetProperty(ref _fullTitle, value);
        }

        public string ClassName
        {
            get => _className;
            set => SetProperty(ref _className, value);
        }

        /// <summary>
        /// IsNonEffective, IsStudyDay, IsOtherLeave, IsApproved and IsAwaitingApproval are set
        /// independently; nothing here stops, say, IsApproved and IsAwaitingApproval both being
        /// true.
        /// </summary>
        public bool IsNonEffective
        {
            get => _isNonEffective;
            set => SetProperty(ref _isNonEffective, value);
        }

        public bool IsStudyDay
        {
            get => _isStudyDay;
            set => SetProperty(ref _isStudyDay, value);
        }

        public bool IsOtherLeave
        {
            get => _isOtherLeave;
            set => SetProperty(ref _isOtherLeave, value);
        }

        public bool IsApproved
        {
            get => _isApproved;
            set => SetProperty(ref _isApproved, value);
        }

        public bool IsAwaitingApproval
        {
            get => _isAwaitingApproval;
            set => SetProperty(ref _isAwaitingApproval, value);
        }

        public bool CanBeRemoved
        {
            get => _canBeRemoved;
            set => SetProperty(ref _canBeRemoved, value);
        }

        public string OrgUnitName
        {
            get => _orgUnitName;
            set => SetProperty(ref _orgUnitName, value);
        }

        /// <summary>
        /// Backed by _defaultStartTime and holds a full DateTime, time of day included.
        /// </summary>
        public DateTime DefaultStartDate
        {
            get => _defaultStartTime;
            set => SetProperty(ref _defaultStartTime, value);
        }

        public DateTime DefaultEndDate
        {
            get => _defaultEndTime;
            set => SetProperty(ref _defaultEndTime, value);
        }
    }
}
