/*
 * Holds one allowance entry as a bindable model. Each property stores its value through
 * SetProperty, which raises change notification. Setting ReasonID also recomputes
 * IsReasonSectionVisible. Units and the two IsWorkRateEntered flags read back a default instead of
 * null. Clone gives a member-by-member copy, which can be edited apart from the source because
 * every field declared here is a string, a number or a nullable value type.
 */
using Loop.Framework.Core.Mvvm;
using System;

namespace Loop.Core.Roster.Models.Common
{
    using System;

    public class AllowanceModel : ObservableObject, ICloneable
    {
        /// <summary>
        /// Index is -1 until a caller assigns a position. It is a plain auto-property, so unlike
        /// the other properties a change to it raises no notification.
        /// </summary>
        public int Index { get; set; } = -1;

        /// <summary>
        /// Duration and DurationMinutes are stored separately, and setting one does not update the
        /// other.
        /// </summary>
        public string Duration
        {
            get => _duration;
            set => SetProperty(ref _duration, value);
        }

        public int DurationMinutes
        {
            get => _durationMinutes;
            set => SetProperty(ref _durationMinutes, value);
        }

        public string ValueString
        {
            get => _valueString;
            set => SetProperty(ref _valueString, value);
        }

        public string Rate
        {
            get => _rate;
            set => SetProperty(ref _rate, value);
        }

        public decimal? Units
        {
            // Reads back 0 when the field is null, so this getter never returns null even though
            // the type is nullable. Setting null still stores null.
            get => _units ?? 0;
            set => SetProperty(ref _units, value);
        }

        public string UnitsString
        {
            get => _unitsString;
            set => SetProperty(ref _unitsString, value);
        }

        public int? ReasonID
        {
            get => _reasonID;
            set
            {
                // Visibility is recomputed after every assignment, even when the value is
                // unchanged, so IsReasonSectionVisible always matches the current ReasonID.
                SetProperty(ref _reasonID, value);
                UpdateReasonSectionVisibility();
            }
        }

        public string ReasonName
        {
            get => _reasonName;
            set => SetProperty(ref _reasonName, value);
        }

        public int WorkRateID
        {
            get => _workRateID;
            set => SetProperty(ref _workRateID, value);
        }

        public string WorkRateDescription
        {
            get => _workRateDescription;
            set => SetProperty(ref _workRateDescription, value);
        }

        public bool ManuallyEntered
        {
            get => _manuallyEntered;
            set => SetProperty(ref _manuallyEntered, value);
        }

        public bool? IsWorkRateEnteredInUnits
        {
            // An unset flag reads as false, the same as an explicit false.
            get => _isWorkRateEnteredInUnits ?? false;
            set => SetProperty(ref _isWorkRateEnteredInUnits, value);
        }

        public bool? IsWorkRateEnteredInHours
        {
            get => _isWorkRateEnteredInHours ?? false;
            set => SetProperty(ref _isWorkRateEnteredInHours, value);
        }

        /// <summary>
        /// The min and max limits are only stored. No setter here checks Units or the duration
        /// against them.
        /// </summary>
        public decimal? AllowanceMaxUnits
        {
            get => _allowanceMaxUnits;
            set => SetProperty(ref _allowanceMaxUnits, value);
        }

        public decimal? AllowanceMinUnits
        {
            get => _allowanceMinUnits;
            set => SetProperty(ref _allowanceMinUnits, value);
        }

        public decimal? AllowanceMaxHours
        {
            get => _allowanceMaxHours;
            set => SetProperty(ref _allowanceMaxHours, value);
        }

        public decimal? AllowanceMinHours
        {
            get => _allowanceMinHours;
            set => SetProperty(ref _allowanceMinHours, value);
        }

        public int? TimesheetEntryBreakdownID
        {
            get => _timesheetEntryBreakdownID;
            set => SetProperty(ref _timesheetEntryBreakdownID, value);
        }

        /// <summary>
        /// IsDeleted is a flag only, and setting it removes nothing within this class.
        /// </summary>
        public bool IsDeleted { get => _isDeleted; set => SetProperty(ref _isDeleted, value); }

        public bool IsReasonSectionVisible
        {
            get => _isReasonSectionVisible;
            set => SetProperty(ref _isReasonSectionVisible, value);
        }

        #region ICloneable members

        /// <summary>
        ///  Clone allowance
        /// </summary>
        public object Clone()
        {
            // Shallow copy of every field, including any the base class declares. The strings are
            // shared, and the numbers and flags are copied by value.
            return MemberwiseClone(); 
        }

        #endregion

        public void UpdateReasonSectionVisibility()
        {
            // Null or 0 hides the reason section and any other ID shows it. For example, ReasonID
            // 7 gives true and 0 gives false. The result is assigned through the property, so
            // bound views are notified.
            IsReasonSectionVisible = (ReasonID == null || ReasonID == 0 || ReasonID == default) ? false : true;
        }

        #region Privates

        private string _duration;
        private int _durationMinutes;
        private string _valueString;
        private string _rate;
        private decimal? _units;
        private string _unitsString;
        private int? _reasonID;
        private string _reasonName;
        private int _workRateID;
        private string _workRateDescription;
        private bool _manuallyEntered;
        private bool? _isWorkRateEnteredInUnits;
        private bool? _isWorkRateEnteredInHours;
        private decimal? _allowanceMaxUnits;
        private decimal? _allowanceMinUnits;
        private decimal? _allowanceMaxHours;
        private decimal? _allowanceMinHours;
        private int? _timesheetEntryBreakdownID;
        private bool _isDeleted;
        private bool _isReasonSectionVisible;

        #endregion
    }
}
