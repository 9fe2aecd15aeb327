/*
 * Builds the row shown for a call-out as a horizontal stack. The first label reads start time, a
 * dash and end time, and a second label shows the duration. Styles, fonts, colours and the time
 * converter are looked up by key through FindResource. It searches the entries in parentValues in
 * order, then the application's resources, and throws if no entry has the key.
 */
using Loop.App.ViewModel.CallOuts;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.CallOuts
{
    public partial class OnCallDutyView : ContentView
    {
        public OnCallDutyView()
        {
            InitializeComponent();
        }

        private sealed partial class CallOutTemplate
        {
            internal object LoadDataTemplate()
            {
                var layout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal
                };

                // The cast throws if the resource under that key is not a Style.
                var timesLabel = new Label
                {
                    Style = (Style)FindResource("ExpandedContentLeftLabelStyle")
                };

                var timesText = new FormattedString();

                var startSpan = new Span();
                // Start and end use the same converter, so both times come out in one format from
                // the binding context's StartCallOutTime and EndCallOutTime.
                startSpan.SetBinding(Span.TextProperty, new Binding("StartCallOutTime", converter: (IValueConverter)FindResource("LocalizedTimeConverter")));
                timesText.Spans.Add(startSpan);

                // A fixed dash joins the two times, for example "09:00-17:30" if the converter
                // yields "09:00" and "17:30".
                timesText.Spans.Add(new Span { Text = "-" });

                var endSpan = new Span();
                endSpan.SetBinding(Span.TextProperty, new Binding("EndCallOutTime", converter: (IValueConverter)FindResource("LocalizedTimeConverter")));
                timesText.Spans.Add(endSpan);

                timesLabel.FormattedText = timesText;
                layout.Children.Add(timesLabel);

                var durationLabel = new Label
                {
                    FontFamily = (string)FindResource("InterSemiBold"),
                    FontSize = 16
                };
                // The duration text arrives already formatted from DurationFormatted, so this
                // binding has no converter.
                durationLabel.SetBinding(Label.TextProperty, new Binding("DurationFormatted"));
                durationLabel.TextColor = (Color)FindResource("DarkGreyText");
                durationLabel.VerticalOptions = LayoutOptions.Center;
                layout.Children.Add(durationLabel);

                return layout;
            }

            private object FindResource(string key)
            {
                // The first match wins, so an earlier entry with the same key shadows later ones
                // and the application resources.
                foreach (var parent in parentValues)
                {
                    if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var elementValue))
                        return elementValue;
                    if (parent is ResourceDictionary dictionary && dictionary.TryGetValue(key, out var dictionaryValue))
                        return dictionaryValue;
                }

                // Application resources are consulted only after every entry in parentValues
                // misses.
                if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out var applicationValue))
                    return applicationValue;

                // A missing key throws rather than returning null, so a misspelt key fails as soon
                // as the template is built.
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}
