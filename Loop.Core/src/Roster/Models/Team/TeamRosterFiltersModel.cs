using System.Collections.Generic;
using System.Linq;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.Team
{
    /// <summary>
    /// The filters of the team roster with the options chosen in each. They are kept between
    /// sessions, so only the chosen options and the person name matter when read back.
    /// </summary>
    public class TeamRosterFiltersModel
    {
        public string PersonName { get; set; }
        public TeamRosterFilter Teams { get; set; }
        public TeamRosterFilter ShiftTypes { get; set; }
        public TeamRosterFilter GradeTypes { get; set; }
        public TeamRosterFilter LocationTypes { get; set; }
        public TeamRosterFilter Locations { get; set; }
        public TeamRosterFilter ActivityCategories { get; set; }
        public TeamRosterFilter ActivityBenchmarks { get; set; }
        public TeamRosterFilter ActivityTypes { get; set; }
        public TeamRosterFilter FulfillmentTypes { get; set; }
    }

    /// <summary>
    /// One team roster filter: its options, the "Any" option and the option chosen. Where an
    /// option list depends on another filter, FilteredOptions holds the options that apply.
    /// </summary>
    public class TeamRosterFilter : ObservableObject
    {
        private TeamRosterFilterItem _selectedOption;

        public TeamRosterFilter()
        {
        }

        public TeamRosterFilter(TeamRosterFilterType type)
        {
            Type = type;
        }

        public TeamRosterFilterType Type { get; set; }
        public string Title { get; set; }
        public IEnumerable<TeamRosterFilterItem> Options { get; set; }
        public IEnumerable<TeamRosterFilterItem> FilteredOptions { get; set; }
        public TeamRosterFilterItem DefaultOption { get; set; }

        public TeamRosterFilterItem SelectedOption
        {
            get => _selectedOption;
            set
            {
                SetProperty(ref _selectedOption, value);
                OnPropertyChanged(nameof(IsDefaultOption));
            }
        }

        /// <summary>
        /// True while "Any" (or nothing) is chosen, so the filter lets every duty through.
        /// </summary>
        public bool IsDefaultOption => SelectedOption == null || SelectedOption.Id == DefaultOption?.Id;

        public void SetDefaultOption() => SelectedOption = DefaultOption;

        public void SetFilteredOptions(IEnumerable<TeamRosterFilterItem> options) => FilteredOptions = options;

        /// <summary>
        /// Leaves only the "Any" option, chosen, until the options are loaded again.
        /// </summary>
        public void ResetOptions()
        {
            Options = DefaultOption == null ? new List<TeamRosterFilterItem>() : new List<TeamRosterFilterItem> { DefaultOption };
            SetDefaultOption();
        }
    }

    /// <summary>
    /// An option of a team roster filter; Description is the translated name shown.
    /// </summary>
    public class TeamRosterFilterItem
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
