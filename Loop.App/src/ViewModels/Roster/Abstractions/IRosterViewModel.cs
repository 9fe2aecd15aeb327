/*
 * Declares the state and operations of a roster view model. The state covers the current date, the
 * selected customer, calendar month, week and day, the personal filter, team and unit data, the
 * selected tab and unit, and flags for whether team and location rosters are initialized. The
 * asynchronous methods load personal, team and location rosters and switch tabs, and some of them
 * take optional refresh or debounce flags.
 */
using System;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Common.Tabs;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.Team;
using Loop.Core.Roster.Models.Unit;
using Loop.Framework.Core.Common;

namespace Loop.App.ViewModels.Roster.Abstractions
{
    public interface IRosterViewModel
    {
        DateTime CurrentDate { get; set; }

        Customer SelectedCustomer { get; set; }

        CalendarMonth CalendarMonth { get; set; }

        CalendarWeek CalendarWeek { get; set; }

        CalendarDay CalendarDay { get; set; }

        PersonalRosterFilter PersonalRosterFilterSettings { get; set; }

        TeamRostersModel TeamRosters { get; set; }

        RosterUnits RosterUnits { get; set; }

        ObservableRangeCollection<GroupedTeamRosterMembers> Teams { get; set; }

        bool TeamRosterInitialized { get; set; }

        bool IsTeamRosterEmpty { get; set; }

        bool LocationRosterInitialized { get; set; }

        int SelectedTab { get; set; }

        string SelectedUnit { get; set; }

        void RenewCancellationTokens();
        
        Task GetPersonalRosterAsync(DateTime date, bool debounce = false, bool refresh = false);

        Task NavigateToTab(RosterTab selectedTab, bool refresh = false);

        void SetPersonalRosterFilter(PersonalRosterFilter filterSettings);

        Task GetTeamRosterAsync(bool refresh = false);

        Task GetLocationDutiesAsync(DateTime? on = null);

        void SelectCalendarDay(IRosterDutiesDay day);

        /// <summary>
        /// The dayDate parameter is nullable but has no default value, so every caller must pass it
        /// explicitly, even when passing null.
        /// </summary>
        Task DateChangedAsync(DateTime date, DateTime? dayDate);

        void SetEmptyCalendarMonth();
    }
}
