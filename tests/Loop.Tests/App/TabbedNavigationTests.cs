/*
 * Tests for the tab-bar controls. Each test builds a control on the main thread once the app has
 * started, drives it through its `SelectedItem`, `TabList` or bound collection, and reads the
 * result back. `Tap` stands in for a user tap by running a tab button's command. The tests check
 * three things: a selection made before titles exist is reset, a tap moves the active colours, and
 * a bound collection's additions become buttons.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Controls;
using Loop.Tests.People;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace Loop.Tests.App
{
    /// <summary>
    /// The tab bars the roster, swaps, call outs, bank duties, request duty and time clock screens
    /// show: one button per title, the selected one in the active colours.
    /// </summary>
    public class TabbedNavigationTests
    {
        /// <summary>
        /// Runs the `Command` of the child at `index` with a null parameter, as a tap does. The
        /// cast assumes the control's children are the tab `Button`s in title order.
        /// </summary>
        private static void Tap(Grid tabs, int index) => ((Button)tabs.Children[index]).Command.Execute(null);

        [Fact]
        public async Task ATabSelectedBeforeTheTitlesArriveLeavesTheFirstTabSelectedOnceTheyDo()
        {
            await PeopleApp.StartAsync();

            // The control is created, changed and read inside one main-thread call, and only the
            // int comes back to the test thread.
            var selected = await MainThread.InvokeOnMainThreadAsync(() =>
            {
                var tabs = new CustomTabbedNavigation { NumCols = 3 };
                // Set while the control has no titles. Once the three titles are assigned, the
                // expected value is 0, not 2, so assigning `TabList` resets the selection to the
                // first tab.
                tabs.SelectedItem = 2;
                tabs.TabList = new List<string> { "Personal", "Teams", "Location" };
                return tabs.SelectedItem;
            });

            Assert.Equal(0, selected);
        }

        [Fact]
        public async Task AfterNewTitlesATappedTabTakesTheHighlightFromTheFirst()
        {
            await PeopleApp.StartAsync();

            var tabs = await MainThread.InvokeOnMainThreadAsync(() =>
            {
                var view = new CustomTabbedNavigation { NumCols = 3, TabList = new List<string> { "Personal", "Teams", "Location" } };
                // Selects "Location" on the first set of titles, so a stale selection of 2 would
                // fall outside the two titles that follow.
                Tap(view, 2);
                view.TabList = new List<string> { "On call duties", "Call outs" };
                Tap(view, 1);
                return view;
            });

            Assert.Equal(1, tabs.SelectedItem);
            // The colours are compared in child order, so this also checks that exactly two
            // buttons remain and that the first one lost the highlight.
            Assert.Equal(new[] { tabs.InactiveTabTextColor, tabs.ActiveTabTextColor }, tabs.Children.Select(x => ((Button)x).TextColor));
        }

        [Fact]
        public async Task ATitleAddedToTheBoundCollectionShowsAsATab()
        {
            await PeopleApp.StartAsync();

            var titles = await MainThread.InvokeOnMainThreadAsync(() =>
            {
                var bound = new ObservableCollection<string> { "Available duties" };
                // The anonymous object's `Tabs` property is the binding source for the path "Tabs"
                // on the next line.
                var tabs = new ObservableCollectionBasedTabbedNavigation { BindingContext = new { Tabs = bound } };
                tabs.SetBinding(ObservableCollectionBasedTabbedNavigation.TabListProperty, "Tabs");
                // Added after the binding is set. The expected list holds both titles, so the
                // control follows the collection's changes, not just the instance it was given.
                bound.Add("Other staff duties");
                return tabs.Children.Select(x => ((Button)x).Text).ToList();
            });

            Assert.Equal(new[] { "Available duties", "Other staff duties" }, titles);
        }
    }
}
