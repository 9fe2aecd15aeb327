/*
 * Builds the roster screen with three tabs and loads each tab's views lazily, once, when the view
 * model first asks for them. When the binding context becomes a RosterViewModel, the page hands it
 * three callbacks. Each callback checks a loaded flag, sets it, then awaits the view's load on the
 * main thread. The week calendar view is shared by the team and location tabs, so one flag guards
 * it for both. Destroy disposes every child view and clears the flags.
 */
using System.Collections.Generic;
using Loop.App.ViewModels.Home;
using Loop.Framework.Core.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Loop.App.Controls;
using Loop.App.Pages.HomeMenu.Roster;
using Loop.App.Resources;
using Xamarin.Essentials;
using Color = Xamarin.Forms.Color;

namespace Loop.App.Pages.HomeMenu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RosterPage : BaseContentPage, IDestructible
    {
        private bool _personalRosterLoaded;
        private bool _personalRosterWeekLoaded;
        private bool _teamRosterLoaded;
        private bool _locationRosterLoaded;

        public RosterPage()
        {
            InitializeComponent();

            // The tab labels come from localized resources, in the order personal, team, location.
            RosterTabs.TabList = new List<string>
            {
                AppResources.Personal,
                AppResources.Team,
                AppResources.Location
            };
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Callbacks are only wired for a RosterViewModel; any other binding context leaves
            // them unset.
            if (BindingContext is RosterViewModel rosterViewModel)
            {
                rosterViewModel.InitializePersonalRosterView = InitializePersonalRosterView;
                rosterViewModel.InitializeTeamRosterView = InitializeTeamRosterView;
                rosterViewModel.InitializeLocationRosterView = InitializeLocationRosterView;
            }
        }

        private async void InitializePersonalRosterView()
        {
            if (!_personalRosterLoaded)
            {
                // The flag is set before the await, so a second call that arrives while loading is
                // still running returns without starting another load.
                _personalRosterLoaded = true;
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    await PersonalRosterCalendarView.LoadViewAsync();
                });
            }
        }

        private async void InitializeTeamRosterView()
        {
            if (!_personalRosterWeekLoaded)
            {
                _personalRosterWeekLoaded = true;
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    await RosterCalendarWeekView.LoadViewAsync();
                });
            }

            if (!_teamRosterLoaded)
            {
                _teamRosterLoaded = true;
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    await TeamRosterHeaderView.LoadViewAsync();
                    await TeamRosterView.LoadViewAsync();
                });
            }
        }

        private async void InitializeLocationRosterView()
        {
            // This is the same flag the team tab uses. If the team tab loaded the week view first,
            // opening this tab skips it.
            if (!_personalRosterWeekLoaded)
            {
                _personalRosterWeekLoaded = true;
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    await RosterCalendarWeekView.LoadViewAsync();
                });
            }

            if (!_locationRosterLoaded)
            {
                _locationRosterLoaded = true;
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    await LocationRosterView.LoadViewAsync();
                });
            }
        }

        public void Destroy()
        {
            PersonalRosterCalendarView.Dispose();
            RosterCalendarWeekView.Dispose();
            TeamRosterHeaderView.Dispose();
            TeamRosterView.Dispose();
            LocationRosterView.Dispose();

            MainGrid.GestureRecognizers.Clear();

            // Resetting the flags lets the callbacks load the views again if they fire after
            // Destroy.
            _personalRosterLoaded = _personalRosterWeekLoaded = _teamRosterLoaded = _locationRosterLoaded = false;
        }
    }
}
