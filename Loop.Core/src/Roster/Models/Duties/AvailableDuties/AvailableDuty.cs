/*
 * Holds one duty the user can pick to assign to themselves, as plain get/set properties: dates,
 * shift and duty types, activity names, work and rest times, unit and counter text, and the list
 * state used to show it. The class computes only StartEndTime. Every other value is stored as
 * given and is not checked against any other, so Date, StartDate and EndDate, or HasRestTime and
 * RestPeriods, agree only if the code filling them keeps them so. None of the setters raises
 * change notification.
 */
namespace Loop.Core.Roster.Models.Duties.AvailableDuties
{
    using System;
    using System.Collections.Generic;
    using Calendar;
    using Common;
    using Features;
    using Roster.Enums;

    #region AvailableDuty class

    /// <summary>
    /// Model for available duties to self-assign.
    /// </summary>
    public class AvailableDuty : IDutyModel
    {
        /// <summary>
        /// The Id property
        /// </summary>
        public string Id
        {
            // Id is a string with no default and stays null until assigned.
            get;
            set;
        }

        /// <summary>
        /// The Date property
        /// </summary>
        public DateTime Date
        {
            get;
            set;
        }

        /// <summary>
        /// The StartDate property
        /// </summary>
        public DateTime StartDate
        {
            get;
            set;
        }

        /// <summary>
        /// The EndDate property
        /// </summary>
        public DateTime EndDate
        {
            get;
            set;
        }

        public Roster.Enums.ShiftType ShiftType
        {
            get;
            set;
        }

        public DutyType DutyType
        {
            get;
            set;
        }

        public NonEffectiveStatus NonEffectiveStatus
        {
            get;
            set;
        }

        public NonEffectiveReasonGroup NonEffectiveReasonGroup
        {
            get;
            set;
        }

        /// <summary>
        /// IDutyModel.IsHeaderVisible
        /// </summary>
        public bool IsHeaderVisible
        {
            get;
            set;
        }

        /// <summary>
        /// The StartEndTime property
        /// </summary>
        public string StartEndTime => StartTime + " - " + EndTime;

        /// <summary>
        /// Name of selected Activity
        /// </summary>
        public string ActivityName
        {
            get;
            set;
        }

        /// <summary>
        /// IDutyModel.IsCancelled
        /// </summary>
        public bool IsCancelled
        {
            get;
            set;
        }

        /// <summary>
        /// IDutyModel.IsForToday
        /// </summary>
        public bool IsForToday
        {
            get;
            set;
        }

        public int OrderPriority
        {
            get;
            set;
        }

        /// <summary>
        /// Fully qualified activity name within the activity chain
        /// </summary>
        public string ActivityFullName
        {
            get;
            set;
        }

        /// <summary>
        /// StartTime and EndTime are kept as text and joined by StartEndTime with " - " between
        /// them. For example, "07:00" and "15:00" give "07:00 - 15:00". A null time leaves its side
        /// empty, as in "07:00 - ".
        /// </summary>
        public string StartTime
        {
            get;
            set;
        }

        public string EndTime
        {
            get;
            set;
        }

        /// <summary>
        /// HasWorkTime and HasRestTime are set by callers, not derived from RestTime or
        /// RestPeriods.
        /// </summary>
        public bool HasWorkTime
        {
            get;
            set;
        }

        public bool HasRestTime
        {
            get;
            set;
        }

        public string RestTime
        {
            get;
            set;
        }

        /// <summary>
        /// There is no default collection, so RestPeriods is null until a caller assigns one.
        /// </summary>
        public IEnumerable<RestPeriod> RestPeriods
        {
            get;
            set;
        }

        public AppFeatures AppFeatures
        {
            get;
            set;
        }

        public string OwningUnitShortName
        {
            get;
            set;
        }

        public string CounterValue
        {
            get;
            set;
        }
        public ResourceRequirementType ResourceRequirementType
        {
            get;
            set;
        }

        /// <summary>
        /// The class never sets DetailsLoaded itself, so the code that fills in the duty's details
        /// must mark it.
        /// </summary>
        public bool DetailsLoaded
        {
            get;
            set;
        }

        public string ShiftShortName
        {
            get;
            set;
        }

        public string ShiftName
        {
            get;
            set;
        }

        #region IRosterItem members
        /// <summary>
        ///  Interface member implementation
        /// </summary>
        public RosterItemType RosterItemType
        {
            // The list-state members below are plain flags and values that a view may set while
            // showing the duty. They are stored without notification.
            get;
            set;
        }

        /// <summary>
        ///  Interface member implementation
        /// </summary>
        public bool IsExpanded {
            get;
            set;
        }

        /// <summary>
        ///  Interface member implementation
        /// </summary>
        public bool IsSelected
        {
            get;
            set;
        }

        /// <summary>
        ///  Interface member implementation
        /// </summary>
        public bool IsMultiDay
        {
            get;
            set;
        }

        /// <summary>
        ///  Interface member implementation
        /// </summary>
        public CalendarDay CalendarDay
        {
            get;
            set;
        }
        #endregion
    }

    #endregion
}
