/*
 * Models a non-effective entry in a person's roster, such as an unavailability, on top of
 * DutyModel. It adds notifying flags for the entry's finalisation and submission states, text for
 * its reason, duration and description, and collections of icons and timesheets.
 * HasNonEffectiveIcons is kept in step with the icon collection whenever a new collection is
 * assigned. IsFinalisedUnavailability reads the inherited string PayrollState through a static
 * helper, which other code can also call with any instance.
 */
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Loop.Core.Roster.Models.Personal
{

    public class NonEffectiveForPerson : DutyModel, INonEffectiveForPerson
    {
        /// <summary>
        /// Backing fields for the properties below; each one is written only through SetProperty in
        /// its setter.
        /// </summary>
        bool _isStateWideUnavailability;
        bool _isPartialDay;
        bool _isFullyUnfinalised;
        bool _isPartFinalised;
        bool _isFullyFinalised;
        bool _isPartFinalisedPartSubmitted;
        bool _isFullyFinalisedPartSubmitted;
        bool _isFullySubmitted;
        bool _unitNameVisible;
        bool _hasDuration;
        bool _isTimesheet;
        string _duration;
        string _nonEffectiveReasonFullName;
        string _nonEffectiveReasonShortName;
        string _nonEffectiveDayDescription;
        string _attendanceState;
        string _description;
        string _multiDaysRange;
        ObservableCollection<IconKey> _nonEffectiveIcons;
        bool _hasNonEffectiveIcons;
        ObservableCollection<NonEffectiveTimeSheetModel> _nonEffectiveTimeSheets;


        /// <summary>
        /// Sets only the roster type. Unlike the sibling duty classes, it leaves NonEffectiveStatus
        /// and NonEffectiveReasonGroup at whatever DutyModel gives them.
        /// </summary>
        public NonEffectiveForPerson()
        {
            RosterItemType = RosterItemType.NonEffective;
        }

        /// <summary>
        /// A plain auto-property, separate from the string PayrollState that
        /// IsFinalisedUnavailability checks; setting one does not change the other.
        /// </summary>
        public NonEffectivePayrollState NonEffectivePayrollState { get; set; }

        public bool IsStateWideUnavailability
        {
            get { return _isStateWideUnavailability; }
            set { SetProperty(ref _isStateWideUnavailability, value); }
        }

        public bool IsPartialDay
        {
            get { return _isPartialDay; }
            set { SetProperty(ref _isPartialDay, value); }
        }

        /// <summary>
        /// The six finalisation and submission flags are independent values; whoever fills the
        /// model decides which are true.
        /// </summary>
        public bool IsFullyUnfinalised
        {
            get { return _isFullyUnfinalised; }
            set { SetProperty(ref _isFullyUnfinalised, value); }
        }

        public bool IsPartFinalised
        {
            get { return _isPartFinalised; }
            set { SetProperty(ref _isPartFinalised, value); }
        }

        public bool IsFullyFinalised
        {
            get { return _isFullyFinalised; }
            set { SetProperty(ref _isFullyFinalised, value); }
        }

        public bool IsPartFinalisedPartSubmitted
        {
            get { return _isPartFinalisedPartSubmitted; }
            set { SetProperty(ref _isPartFinalisedPartSubmitted, value); }
        }

        public bool IsFullyFinalisedPartSubmitted
        {
            get { return _isFullyFinalisedPartSubmitted; }
            set { SetProperty(ref _isFullyFinalisedPartSubmitted, value); }
        }

        public bool IsFullySubmitted
        {
            get { return _isFullySubmitted; }
            set { SetProperty(ref _isFullySubmitted, value); }
        }

        public bool UnitNameVisible
        {
            get { return _unitNameVisible; }
            set { SetProperty(ref _unitNameVisible, value); }
        }

        public bool HasDuration
        {
            get { return _hasDuration; }
            set { SetProperty(ref _hasDuration, value); }
        }

        public string Duration
        {
            get { return _duration; }
            set { SetProperty(ref _duration, value); }
        }

        public string NonEffectiveDayDescription
        {
            get { return _nonEffectiveDayDescription; }
            set { SetProperty(ref _nonEffectiveDayDescription, value); }
        }

        public string NonEffectiveReasonFullName
        {
            get { return _nonEffectiveReasonFullName; }
            set { SetProperty(ref _nonEffectiveReasonFullName, value); }
        }

        public string NonEffectiveReasonShortName
        {
            get { return _nonEffectiveReasonShortName; }
            set { SetProperty(ref _nonEffectiveReasonShortName, value); }
        }

        public string AttendanceState
        {
            get { return _attendanceState; }
            set { SetProperty(ref _attendanceState, value); }
        }

        public string Description
        {
            get { return _description; }
            set { SetProperty(ref _description, value); }
        }

        /// <summary>
        /// Assigning a new collection goes through SetProperty; adding to or removing from the
        /// current collection does not touch this property.
        /// </summary>
        public ObservableCollection<NonEffectiveTimeSheetModel> NonEffectiveTimeSheets
        {
            get
            {
                return _nonEffectiveTimeSheets;
            }
            set
            {
                SetProperty(ref _nonEffectiveTimeSheets, value);
            }
        }

        /// <summary>
        /// Replacing the collection also recomputes HasNonEffectiveIcons.
        /// </summary>
        public ObservableCollection<IconKey> NonEffectiveIcons
        {
            get
            {
                return _nonEffectiveIcons;
            }
            set
            {
                SetProperty(ref _nonEffectiveIcons, value);
                // Runs after SetProperty so the field already holds the new value: null or empty
                // gives false, and one or more icons give true. Adding items to the collection
                // later does not update the flag.
                HasNonEffectiveIcons = _nonEffectiveIcons?.Any() is true;
            }
        }

        /// <summary>
        /// Has a public setter, so it can also be set directly, apart from NonEffectiveIcons.
        /// </summary>
        public bool HasNonEffectiveIcons
        {
            get
            {
                return _hasNonEffectiveIcons;
            }
            set
            {
                SetProperty(ref _hasNonEffectiveIcons, value);
            }
        }

        public bool IsTimesheet
        {
            get { return _isTimesheet; }
            set
            {
                SetProperty(ref _isTimesheet, value);
            }
        }

        public string MultiDaysRange
        {
            get { return _multiDaysRange; }
            set
            {
                SetProperty(ref _multiDaysRange, value);
            }
        }

        /// <summary>
        /// Computed on each read from the inherited IsMultiDay and IsTimesheet, and true only when
        /// both are true; neither setter here names it.
        /// </summary>
        public bool IsTimesheetAndMultiDay =>
            IsMultiDay && IsTimesheet;

        /// <summary>
        /// Passes this instance to the static helper, so the null branch there is never taken from
        /// here.
        /// </summary>
        public bool IsFinalisedUnavailability =>
            GetIsFinalisedStatusForUnavailability(this);

        /// <summary>
        /// Returns true only when the inherited PayrollState exactly equals "Approved" or
        /// "Relocked", using List.Contains with ordinal, case-sensitive string equality. A null
        /// argument or a null PayrollState gives false, and so does "approved" in lower case. The
        /// list is rebuilt on every call.
        /// </summary>
        public static bool GetIsFinalisedStatusForUnavailability(NonEffectiveForPerson nonEffective)
        {
            if (nonEffective is not null)
            {
                var piids = new List<string> { "Approved", "Relocked" };

                if (piids.Contains(nonEffective.PayrollState))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
