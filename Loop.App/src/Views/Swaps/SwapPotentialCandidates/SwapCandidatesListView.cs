using Xamarin.Forms;

namespace Loop.App.Views.Swaps.SwapPotentialCandidates
{
    /// <summary>
    /// The candidates of a swap by team (the GroupedCandidates of the swaps week), each a
    /// SwapCandidateView.
    /// </summary>
    public class SwapCandidatesListView : ContentView
    {
        public SwapCandidatesListView()
        {
            var list = new CollectionView
            {
                IsGrouped = true,
                GroupHeaderTemplate = new DataTemplate(() =>
                {
                    var team = new Label { Margin = new Thickness(10, 8), FontAttributes = FontAttributes.Bold };
                    team.SetBinding(Label.TextProperty, "Team");
                    return team;
                }),
                ItemTemplate = new DataTemplate(() => new SwapCandidateView())
            };
            list.SetBinding(ItemsView.ItemsSourceProperty, "GroupedCandidates");
            Content = list;
        }
    }
}
