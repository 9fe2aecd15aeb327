using Loop.App.Resources;
using Loop.App.Views.Swaps.SwapPotentialCandidates;
using Xamarin.Forms;

namespace Loop.App.Views.Swaps
{
    /// <summary>
    /// The week a swap is looked for in (from WeekStart to WeekEnd), with the search by name and
    /// the candidates found for it.
    /// </summary>
    public class SwapsWeekView : ContentView
    {
        public SwapsWeekView()
        {
            var week = new Label { Margin = new Thickness(10, 8), FontSize = 14 };
            week.SetBinding(Label.TextProperty, new MultiBinding
            {
                Bindings = { new Binding("WeekStart"), new Binding("WeekEnd") },
                StringFormat = "{0:d MMM} - {1:d MMM yyyy}"
            });

            var search = new SearchBar { Placeholder = AppResources.Search };
            search.SetBinding(SearchBar.TextProperty, "NameFilter");

            var empty = new Label { Margin = new Thickness(10, 20), HorizontalTextAlignment = TextAlignment.Center, Text = AppResources.NoResult };
            empty.SetBinding(IsVisibleProperty, "IsCandidatesListEmpty");

            Content = new StackLayout
            {
                Spacing = 0,
                Children = { week, search, empty, new SwapCandidatesListView { VerticalOptions = LayoutOptions.FillAndExpand } }
            };
        }
    }
}
