/*
 * Builds the week header in code: an eight-column grid with a translated leave label first, then
 * each weekday's bound initial, overlaid in the weekend color on weekend days.
 */
using Loop.App.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster.Calendar
{
    public partial class WeekInitialsView : ContentView
    {
        private WeekInitialsView WeekInitialsViewControl;
        private ColumnDefinition FirstColumn;
        private Label LeaveLabel;

        private void InitializeComponent()
        {
            WeekInitialsViewControl = this;

            var weekendInitialsColor = Color.FromHex("#AE68D3");

            var leaveLabelStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Start },
                    new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center },
                    new Setter { Property = Label.FontFamilyProperty, Value = FindApplicationResource("InterRegular") },
                    new Setter { Property = Label.FontSizeProperty, Value = 10d },
                    new Setter { Property = Label.TextColorProperty, Value = FindApplicationResource("DarkTextColor") }
                }
            };

            var dayInitialsLabelStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                    new Setter { Property = Label.FontFamilyProperty, Value = FindApplicationResource("InterSemiBold") },
                    new Setter { Property = Label.FontSizeProperty, Value = 10d },
                    new Setter { Property = Label.TextColorProperty, Value = FindApplicationResource("DarkTextColor") }
                }
            };

            Resources = new ResourceDictionary
            {
                { "WeekendInitialsColor", weekendInitialsColor },
                { "LeaveLabelStyle", leaveLabelStyle },
                { "DayInitialsLabelStyle", dayInitialsLabelStyle }
            };

            var grid = new Grid
            {
                HeightRequest = 32,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            grid.SetBinding(VisualElement.BackgroundColorProperty, new Binding("WeekInitialsBackgroundColor", source: this));
            grid.SetBinding(Grid.ColumnSpacingProperty, new Binding("ColumnSpacing", source: this));

            FirstColumn = new ColumnDefinition { Width = GridLength.Star };
            grid.ColumnDefinitions.Add(FirstColumn);
            for (var column = 1; column < 8; column++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            }

            LeaveLabel = new Label
            {
                StyleId = "LeaveLabel",
                Style = leaveLabelStyle,
                Text = (string)((IMarkupExtension)new TranslateExtension { Text = "Leave" }).ProvideValue(null)
            };
            Grid.SetColumn(LeaveLabel, 0);
            grid.Children.Add(LeaveLabel);

            for (var day = 0; day < 7; day++)
            {
                var initialPath = $"DaysOfWeekInitials[{day}].Initial";

                var dayLabel = new Label { Style = dayInitialsLabelStyle };
                Grid.SetColumn(dayLabel, day + 1);
                dayLabel.SetBinding(Label.TextProperty, new Binding(initialPath, source: this));
                grid.Children.Add(dayLabel);

                var weekendLabel = new Label();
                Grid.SetColumn(weekendLabel, day + 1);
                weekendLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding($"DaysOfWeekInitials[{day}].IsWeekendDay", source: this));
                weekendLabel.Style = dayInitialsLabelStyle;
                weekendLabel.SetBinding(Label.TextProperty, new Binding(initialPath, source: this));
                weekendLabel.TextColor = weekendInitialsColor;
                grid.Children.Add(weekendLabel);
            }

            Content = grid;
        }

        private static object FindApplicationResource(string key)
        {
            object value = null;
            // Value stays null when there is no current application or the key is missing.
            Application.Current?.Resources?.TryGetValue(key, out value);
            return value;
        }
    }
}
