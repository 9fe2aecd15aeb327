/*
 * Supplies the filter page with factory methods that each build a new Xamarin.Forms Binding from a
 * fixed property path, resolved against the target element's BindingContext at runtime. Dotted
 * paths walk nested objects, so most of these read through BankDutyFilterSettings rather than the
 * context object itself. Because the paths are plain strings, renaming a bound property causes no
 * compile error.
 */
using Xamarin.Forms;

namespace Loop.App.Pages.BankDuties
{
    public partial class AvailableBankDutiesFilterPage
    {
        private static Binding NavigateBackCommandBinding() => new Binding("BaseNavigateBackCommand");

        private static Binding ApplyFilterCommandBinding() => new Binding("ApplyFilterCommand");

        /// <summary>
        /// Reads FiltersEnabled from the context itself, unlike the next binding, which reads the
        /// same-named property from BankDutyFilterSettings.
        /// </summary>
        private static Binding FiltersEnabledBinding() => new Binding("FiltersEnabled");

        private static Binding SettingsFiltersEnabledBinding() => new Binding("BankDutyFilterSettings.FiltersEnabled");

        private static Binding DateRangeEnabledBinding() => new Binding("BankDutyFilterSettings.DateRangeEnabled");

        private static Binding FilterSettingSelectedCommandBinding() => new Binding("FilterSettingSelectedCommand");

        private static Binding StartDateBinding() => new Binding("BankDutyFilterSettings.StartDate");

        private static Binding EndDateBinding() => new Binding("BankDutyFilterSettings.EndDate");

        private static Binding TimeRangeEnabledBinding() => new Binding("BankDutyFilterSettings.TimeRangeEnabled");

        /// <summary>
        /// Walks three levels deep, through ShiftTimeOption, to reach the start-time title.
        /// </summary>
        private static Binding ShiftStartTimeTitleBinding() => new Binding("BankDutyFilterSettings.ShiftTimeOption.ShiftStartTimeTitle");

        private static Binding ShiftEndTimeTitleBinding() => new Binding("BankDutyFilterSettings.ShiftTimeOption.ShiftEndTimeTitle");

        private static Binding ShiftTypeTitleBinding() => new Binding("BankDutyFilterSettings.ShiftType.Title");

        /// <summary>
        /// Unit and Site each expose their own SearchQuery, so these two bind to different objects.
        /// </summary>
        private static Binding UnitSearchQueryBinding() => new Binding("BankDutyFilterSettings.Unit.SearchQuery");

        private static Binding SiteSearchQueryBinding() => new Binding("BankDutyFilterSettings.Site.SearchQuery");
    }
}
