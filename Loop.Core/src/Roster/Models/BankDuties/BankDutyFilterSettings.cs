using System;
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Calendar;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.BankDuties
{
    /// <summary>
    /// The filters of the available bank duties. They are kept between sessions.
    /// </summary>
    public class BankDutyFilterSettings
    {
        public bool FiltersEnabled { get; set; }
        public bool DateRangeEnabled { get; set; }
        public bool TimeRangeEnabled { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public DateTime DefaultStartDate { get; set; }
        public DateTime DefaultEndDate { get; set; }
        public BankDutyShiftTimeOption ShiftTimeOption { get; set; }
        public DaysOfWeekModel DaysOfWeek { get; set; }
        public BankDutyFilterSetting Unit { get; set; }
        public BankDutyFilterSetting Site { get; set; }
        public BankDutyFilterSetting ShiftGrade { get; set; }
        public BankDutyFilterSetting GradeType { get; set; }
        public BankDutyFilterSetting ShiftType { get; set; }
        public BankDutyFilterSetting DutiesWithInterestExpressed { get; set; }
        public BankDutyFilterSetting PreferredPerson { get; set; }
        public BankDutyFilterSetting BlockDuties { get; set; }
    }

    /// <summary>
    /// The window of the day that duties must start in.
    /// </summary>
    public class BankDutyShiftTimeOption
    {
        public TimeSpan ShiftStartTime { get; set; }
        public TimeSpan ShiftEndTime { get; set; }
        public string ShiftStartTimeTitle { get; set; }
        public string ShiftEndTimeTitle { get; set; }

        /// <summary>
        /// The time as the service takes it, hours and minutes without padding: 07:05 is "7:5".
        /// </summary>
        public string GetFormattedShiftTime(TimeSpan time) => $"{time.Hours}:{time.Minutes}";
    }

    /// <summary>
    /// One filter: options to tick, or a text to search for. The ids of yes/no filters are the
    /// names of YesNoEither.
    /// </summary>
    public class BankDutyFilterSetting
    {
        public BankDutyFilterSetting()
        {
        }

        public BankDutyFilterSetting(BankDutyFilterSettingType type)
        {
            Type = type;
        }

        public BankDutyFilterSettingType Type { get; set; }
        public IEnumerable<BankDutyFilterOption> Options { get; set; }
        public string SearchQuery { get; set; }

        public BankDutyFilterSettingType GetFilterSettingType() => Type;

        /// <summary>
        /// The titles of the ticked options, joined with ", "; empty when none is ticked.
        /// </summary>
        public string Title => string.Join(", ", GetSelectedOptions().Select(x => x.Title));

        public IEnumerable<BankDutyFilterOption> GetSelectedOptions() =>
            Options?.Where(x => x?.IsSelected == true).ToList() ?? new List<BankDutyFilterOption>();

        /// <summary>
        /// Yes or No when just that option is ticked; Either when both or none are.
        /// </summary>
        public YesNoEither GetYesNoEitherOption()
        {
            var selected = GetSelectedOptions().ToList();
            return selected.Count == 1 && Enum.TryParse(selected[0].Id, out YesNoEither option) ? option : YesNoEither.Either;
        }

        /// <summary>
        /// Yes when the Yes option is ticked; Either otherwise.
        /// </summary>
        public YesNoEither GetYesEitherOption() =>
            GetSelectedOptions().Any(x => x.Id == YesNoEither.Yes.ToString()) ? YesNoEither.Yes : YesNoEither.Either;
    }

    public class BankDutyFilterOption : ObservableObject
    {
        private bool _isSelected;

        public BankDutyFilterOption()
        {
        }

        public BankDutyFilterOption(string title, string id)
        {
            Title = title;
            Id = id;
        }

        public string Title { get; set; }
        public string Id { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }

    /// <summary>
    /// A reason a booked bank duty can be cancelled for.
    /// </summary>
    public class CancelDutyReason
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsObsolete { get; set; }

        /// <summary>
        /// The reason the cancel popups show as chosen.
        /// </summary>
        public bool IsSelected { get; set; }
    }
}
