/*
 * Models one call-out time entry within an on-call duty: its dates, start and end times, rate and
 * reason ids, and validation state for an edit screen. EmptyCallOutTime seeds a new editable entry
 * from an OnCallDuty, and CopyCallOutTime makes a working copy. Identity lives in InternalId, so
 * an original and its copy count as equal. Only the validation, display-title, duration and
 * time-span members raise change notifications; the rest are plain properties.
 */
using Loop.Core.Common;
using Loop.Framework.Core.Mvvm;
using System;

namespace Loop.Core.Roster.Models.CallOuts {
    public class CallOutTime : ObservableObject, ITimeSpanObject, IEquatable<CallOutTime> {
        /// <summary>
        /// Each new instance gets its own GUID text. Equals compares this value, and a copy carries
        /// it over, so code can match an edited copy back to its original.
        /// </summary>
        public string InternalId { get; set; } = Guid.NewGuid().ToString();

        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int Entry { get; set; }
        public bool IsDeleted { get; set; }
        public int WorkRateId { get; set; }
        public int TimesheetEntryReasonId { get; set; }

        public string StartEndTime { get; set; }
        public string StartCallOutTime { get; set; }
        public string EndCallOutTime { get; set; }

        private bool _isValid;
        public bool IsValid {
            get => _isValid;
            set { SetProperty(ref _isValid, value); }
        }

        private bool _hasOverlaps;
        public bool HasOverlaps {
            get => _hasOverlaps;
            set { SetProperty(ref _hasOverlaps, value); }
        }

        private bool _hasWarnings;
        public bool HasWarnings {
            get => _hasWarnings;
            set { SetProperty(ref _hasWarnings, value); }
        }

        private bool _isEditMode;
        public bool IsEditMode {
            get => _isEditMode;
            set { SetProperty(ref _isEditMode, value); }
        }

        private string _warnings;
        public string Warnings {
            get => _warnings;
            set { SetProperty(ref _warnings, value); }
        }

        private string _validationMessage;
        public string ValidationMessage {
            get => _validationMessage;
            set { SetProperty(ref _validationMessage, value); }
        }

        private string _rateTitle;
        public string RateTitle {
            get => _rateTitle;
            set { SetProperty(ref _rateTitle, value); }
        }

        private string _reasonTitle;
        public string ReasonTitle {
            get => _reasonTitle;
            set { SetProperty(ref _reasonTitle, value); }
        }

        private string _durationFormatted;
        public string DurationFormatted {
            get => _durationFormatted;
            set { SetProperty(ref _durationFormatted, value); }
        }

        private TimeSpan _startTime;
        public TimeSpan StartTime {
            get => _startTime;
            set { SetProperty(ref _startTime, value); }
        }

        private TimeSpan _endTime;
        public TimeSpan EndTime {
            get => _endTime;
            set { SetProperty(ref _endTime, value); }
        }

        /// <summary>
        /// The copy is a new observable object with no listeners attached. HasOverlaps,
        /// HasWarnings, Warnings and ValidationMessage are not carried over and start at their
        /// defaults, so validation results must be worked out again for the copy.
        /// </summary>
        public CallOutTime CopyCallOutTime()
        {
            return new CallOutTime {
                InternalId = InternalId,
                StartDate = StartDate,
                EndDate = EndDate,
                StartTime = StartTime,
                EndTime = EndTime,
                DurationFormatted = DurationFormatted,
                Entry = Entry,
                IsDeleted = IsDeleted,
                StartEndTime = StartEndTime,
                WorkRateId = WorkRateId,
                TimesheetEntryReasonId = TimesheetEntryReasonId,
                RateTitle = RateTitle,
                ReasonTitle = ReasonTitle,
                IsEditMode = IsEditMode,
                IsValid = IsValid,
                StartCallOutTime = StartCallOutTime,
                EndCallOutTime = EndCallOutTime
            };
        }

        /// <summary>
        /// Splits the duty's start and end DateTimes into a date part and a time of day. The
        /// "hh\:mm" TimeSpan format gives two-digit hours and minutes, for example a 6:30 pm start
        /// becomes "18:30". The entry opens in edit mode and counts as not valid, with ids of 0
        /// meaning nothing is chosen yet. A null duty throws.
        /// </summary>
        public static CallOutTime EmptyCallOutTime(OnCallDuty onCallDuty) {
            return new CallOutTime {
                StartDate = onCallDuty.StartDate.Date,
                EndDate = onCallDuty.EndDate.Date,
                StartTime = onCallDuty.StartDate.TimeOfDay,
                EndTime = onCallDuty.EndDate.TimeOfDay,
                DurationFormatted = null,
                Entry = 0,
                IsDeleted = false,
                StartEndTime = onCallDuty.StartEndTime,
                WorkRateId = 0,
                TimesheetEntryReasonId = 0,
                RateTitle = null,
                ReasonTitle = null,
                IsEditMode = true,
                IsValid = false,
                StartCallOutTime = onCallDuty.StartDate.TimeOfDay.ToString("hh\\:mm"),
                EndCallOutTime = onCallDuty.EndDate.TimeOfDay.ToString("hh\\:mm")
            };
        }

        public bool HasRateAndReasonSelected()
        {
            // Zero or negative ids count as unselected. For example, WorkRateId 3 with
            // TimesheetEntryReasonId 0 gives false.
            return WorkRateId > 0 && TimesheetEntryReasonId > 0;
        }

        /// <summary>
        /// Equality uses InternalId only, so two entries with the same times but different ids are
        /// unequal. A null argument gives false as long as InternalId is not null.
        /// </summary>
        public bool Equals(CallOutTime other) => InternalId == other?.InternalId;
    }
}
