using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Loop.App.Views.Common;

namespace Loop.App.Views.Timeline
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimelinePollPostView : ContentView
    {
        public TimelinePollPostView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A new DataTemplate, and so a fresh factory delegate, is built on every read. Each answer
        /// row gets its own grid from CreatePollAnswerView.
        /// </summary>
        private DataTemplate PollAnswerTemplate => new DataTemplate(CreatePollAnswerView);

        private View CreatePollAnswerView()
        {
            var grid = new Grid
            {
                Padding = new Thickness(0, 10),
                BackgroundColor = (Color)GetResource("LighterGreyColor"),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            var tapGesture = new TapGestureRecognizer();
            // The command is bound to the control, not to the row's binding context, because the
            // answer item does not carry the vote command. The tapped answer itself is passed as
            // the parameter.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("PollSwitchVoteCommand", source: TimelinePollPostViewControl));
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            grid.GestureRecognizers.Add(tapGesture);

            var answerLabel = new Label
            {
                Padding = new Thickness(16, 0, 0, 0),
                Style = (Style)GetResource("TimelineLabelCaption"),
                VerticalOptions = LayoutOptions.Center
            };
            answerLabel.SetBinding(Label.TextProperty, "Answer");
            Grid.SetColumn(answerLabel, 0);
            // The text spans three of the four equal columns, leaving the last quarter of the row
            // for the result or the selection mark.
            Grid.SetColumnSpan(answerLabel, 3);
            grid.Children.Add(answerLabel);

            var resultLayout = new StackLayout
            {
                Padding = new Thickness(0, 0, 16, 0),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center
            };
            // The result layout and the selection icon share column 3. Their IsVisible bindings
            // are opposite, so only one of them shows for a given IsAnswered value.
            resultLayout.SetBinding(VisualElement.IsVisibleProperty, "IsAnswered");
            Grid.SetColumn(resultLayout, 3);

            var votesLabel = new Label
            {
                Margin = new Thickness(0),
                Style = (Style)GetResource("TimelineLabelBody"),
                VerticalOptions = LayoutOptions.FillAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            votesLabel.SetBinding(Label.TextProperty, "Votes");
            resultLayout.Children.Add(votesLabel);

            var ratioBar = new BoxView
            {
                CornerRadius = 5,
                HeightRequest = 20,
                VerticalOptions = LayoutOptions.Center
            };
            ratioBar.SetBinding(VisualElement.BackgroundColorProperty, new Binding("Ratio", converter: (IValueConverter)GetResource("PercentageToColorConverter")));
            ratioBar.SetBinding(VisualElement.WidthRequestProperty, new Binding("Ratio", converter: (IValueConverter)GetResource("PercentageToWidthConverter")));
            resultLayout.Children.Add(ratioBar);
            grid.Children.Add(resultLayout);

            var selectionIcon = new Image
            {
                HorizontalOptions = LayoutOptions.End,
                Style = (Style)GetResource("IconStyle")
            };
            selectionIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsAnswered", converter: (IValueConverter)GetResource("InverseBoolConverter")));
            // The converter parameter holds two comma-separated names. It is the selected one
            // first, then the unselected one.
            selectionIcon.SetBinding(Image.SourceProperty, new Binding("IsSelected", converter: (IValueConverter)GetResource("SelectedIconConverter"), converterParameter: "VoteChecked,UnselectedMark"));
            Grid.SetColumn(selectionIcon, 3);
            grid.Children.Add(selectionIcon);

            return grid;
        }

        private object GetResource(string key)
        {
            // A key found in the view's own resources overrides the application-wide one. A
            // missing key in both makes the indexer throw when the row is built.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;

            return Application.Current.Resources[key];
        }
    }
}
