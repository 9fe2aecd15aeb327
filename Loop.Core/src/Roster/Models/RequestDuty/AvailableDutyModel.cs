/*
 * Describes one duty that is open for request, in a form a list view can bind to. The display
 * fields (names, planned times, vacancies, rest time, unit, location, duration) raise change
 * notifications through SetProperty. The identifiers and raw numbers used to build a request are
 * plain auto-properties that notify nothing. Through IExpandableRosterItem, IsExpanded, IsSelected
 * and DetailsLoaded hold each row's view state. Text fields and their numeric twins, such as
 * NumberOfVacancies and NumberOfVacanciesValue, are set independently, and nothing here keeps them
 * in step.
 */
using System;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Common;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.RequestDuty
{
    public class AvailableDutyModel : ObservableObject, IExpandableRosterItem
    {
        /// <summary>
        /// Each instance gets a fresh GUID string unless the caller overwrites it, so two models
        /// built from the same duty still have different Ids.
        /// </summary>
        public string Id { get; set; } = Guid.NewGuid().ToString();

        /// <summary>
        /// Starts false from its field initialiser. Nothing in this class sets it, so the caller
        /// decides when details count as loaded.
        /// </summary>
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

        public bool IsBlock
        {
            get => _isBlock;
            set => SetProperty(ref _isBlock, value);
        }

        public string RequirementName
        {
            get => _requirementName;
            set => SetProperty(ref _requirementName, value);
        }

        public string ShiftShortName
        {
            get => _shiftShortName;
            set => SetProperty(ref _shiftShortName, value);
        }

        public string ShiftLongName
        {
            get => _shiftLongName;
            set => SetProperty(ref _shiftLongName, value);
        }

        public string PlannedStart
        {
            get => _plannedStart;
            set => SetProperty(ref _plannedStart, value);
        }

        public string PlannedEnd
        {
            get => _plannedEnd;
            set => SetProperty(ref _plannedEnd, value);
        }

        public string StartEndTime
        {
            get => _startEndTime;
            set => SetProperty(ref _startEndTime, value);
        }

        public string NumberOfVacancies
        {
            get => _numberOfVacancies;
            set => SetProperty(ref _numberOfVacancies, value);
        }

        /// <summary>
        /// Set on its own and not derived from PlannedRestTime, unlike OtherStaffDutyModel, where
        /// the flag follows the rest-time text. A caller must keep the two consistent.
        /// </summary>
        public bool HasRestTime
        {
            get => _hasRestTime;
            set => SetProperty(ref _hasRestTime, value);
        }

        public string PlannedRestTime
        {
            get => _plannedRestTime;
            set => SetProperty(ref _plannedRestTime, value);
        }

        public string OwningUnitShortName
        {
            get => _owningUnitShortName;
            set => SetProperty(ref _owningUnitShortName, value);
        }

        public string LocationName
        {
            get => _locationName;
            set => SetProperty(ref _locationName, value);
        }

        /// <summary>
        /// The members from here on without SetProperty raise no notification, so a bound view does
        /// not refresh if they change after binding.
        /// </summary>
        public string DutyId { get; set; }

        public string DutyRequirementId { get; set; }

        public string SlaveDutyRequirementId { get; set; }

        public string LocationId { get; set; }

        public ShiftType ShiftType { get; set; }

        /// <summary>
        /// Nullable, so a duty can carry no suffix value at all.
        /// </summary>
        public short? ShiftColourOverrideStylistSuffix { get; set; }

        public int NumberOfVacanciesValue { get; set; }

        /// <summary>
        /// Raw number kept apart from WorkTimeFormatted, which holds the display text and is set
        /// separately.
        /// </summary>
        public int PlannedWorkTime { get; set; }

        public string Duration
        {
            get => _duration;
            set => SetProperty(ref _duration, value);
        }

        public string WorkTimeFormatted
        {
            get => _workTimeFormatted;
            set => SetProperty(ref _workTimeFormatted, value);
        }

        public string ShiftId { get; set; }

        /// <summary>
        /// HasDuration and HasLocation are independent flags. Setting Duration or LocationName does
        /// not change them.
        /// </summary>
        public bool HasDuration
        {
            get => _hasDuration;
            set => SetProperty(ref _hasDuration, value);
        }

        public bool HasLocation
        {
            get => _hasLocation;
            set => SetProperty(ref _hasLocation, value);
        }

        public bool AllowRequestsOverRosterDemand
        {
            get => _allowRequestsOverRosterDemand;
            set => SetProperty(ref _allowRequestsOverRosterDemand, value);
        }

        /// <summary>
        /// Backing fields for the notifying properties above. Each is written only through its
        /// property's SetProperty call.
        /// </summary>
        private bool _detailsLoaded = false;
        private bool _isExpanded;
        private bool _isSelected;
        private bool _isBlock;

        private string _requirementName;
        private string _shiftShortName;
        private string _shiftLongName;

        private string _plannedStart;
        private string _plannedEnd;
        private string _startEndTime;
        private string _numberOfVacancies;
        private bool _hasRestTime;
        private string _plannedRestTime;
        private string _owningUnitShortName;
        private string _locationName;

        private string _duration;
        private string _workTimeFormatted;
        private bool _hasDuration;
        private bool _hasLocation;
        private bool _allowRequestsOverRosterDemand;
    }
}
