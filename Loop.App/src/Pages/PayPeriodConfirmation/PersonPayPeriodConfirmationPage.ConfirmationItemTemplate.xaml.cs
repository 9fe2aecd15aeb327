/*
 * Builds in code the data template for each pay period confirmation row: a rounded frame holds a
 * tappable horizontal stack, and the stack holds a four-column grid. Each row binds to a
 * PersonPayPeriodConfirmationContract item and shows its period, its contract name and, when the
 * item is disagreed, a badge. Tapping the stack runs the command found at
 * BindingContext.NavigateToRosterPeriodCommand on Self and passes the row's item. Fonts, colours,
 * styles and images come from FindResource, which tries the page's resources before the
 * application's.
 */
using System.Diagnostics.CodeAnalysis;
using Loop.App.Styling;
using Loop.App.Views.Common;
using Loop.Core.Roster.Models.PersonPayPeriodConfirmations;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.PayPeriodConfirmation
{
    public partial class PersonPayPeriodConfirmationPage: BaseContentPage
    {
        private DataTemplate CreatePayPeriodConfirmationItemTemplate()
        {
            // The factory lambda builds a separate view tree each time the template is
            // instantiated. Bindings that name no source resolve against that row's own item.
            return new DataTemplate(() =>
            {
                var frame = new Frame
                {
                    CornerRadius = 5,
                    HasShadow = false,
                    Margin = new Thickness(5),
                    Padding = new Thickness(5)
                };

                var stack = new StackLayout { Orientation = StackOrientation.Horizontal };
                stack.SetValue(TouchEffect.AnimationDurationProperty, AnimationConfiguration.AnimationDuration);
                // The row's BindingContext is the item, so the command path is resolved against
                // Self rather than the row. The "." binding on the next line makes the command
                // parameter the whole item, not one of its properties.
                stack.SetBinding(TouchEffect.CommandProperty, new Binding("BindingContext.NavigateToRosterPeriodCommand", source: Self));
                stack.SetBinding(TouchEffect.CommandParameterProperty, new Binding("."));
                stack.SetValue(TouchEffect.DisallowTouchThresholdProperty, AnimationConfiguration.DisallowTouchThreshold);
                // With native animation off, tap feedback comes from the opacity and pulse
                // settings taken from AnimationConfiguration below.
                stack.SetValue(TouchEffect.NativeAnimationProperty, false);
                stack.SetValue(TouchEffect.NormalOpacityProperty, AnimationConfiguration.AnimationNormalOpacity);
                stack.SetValue(TouchEffect.PressedOpacityProperty, AnimationConfiguration.AnimationPressedOpacity);
                stack.SetValue(TouchEffect.PulseCountProperty, AnimationConfiguration.PulseCount);

                // The columns hold the icon (50), the text (200), a star filler and the badge
                // (90). Within the 500 requested width the fixed columns take 340, which leaves
                // about 160 for the filler. The two Auto rows size to their content, and the star
                // row takes any remaining height.
                var grid = new Grid
                {
                    WidthRequest = 500,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(50) },
                        new ColumnDefinition { Width = new GridLength(200) },
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = new GridLength(90) }
                    },
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Star },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto }
                    }
                };

                var calendarIcon = new Image
                {
                    HeightRequest = 25,
                    WidthRequest = 25,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Source = FindResource<ImageSource>("CalendarIconFontImageSource")
                };
                Grid.SetColumn(calendarIcon, 0);
                Grid.SetRow(calendarIcon, 0);
                // Spanning rows 0 and 1 centres the icon beside both the period line and the
                // contract line.
                Grid.SetRowSpan(calendarIcon, 2);
                grid.Children.Add(calendarIcon);

                // The period text is bound on a Span inside a FormattedString rather than on the
                // label's Text.
                var periodSpan = new Span();
                periodSpan.SetBinding(Span.TextProperty, nameof(PersonPayPeriodConfirmationContract.StartEndDatePeriod));
                var periodText = new FormattedString();
                periodText.Spans.Add(periodSpan);

                var periodLabel = new Label
                {
                    FontFamily = FindResource<string>("InterSemiBold"),
                    FontSize = 13,
                    HorizontalOptions = LayoutOptions.Start,
                    LineBreakMode = LineBreakMode.NoWrap,
                    Margin = new Thickness(0, 0, 0, 0),
                    TextColor = FindResource<Color>("DarkTextColor"),
                    VerticalOptions = LayoutOptions.Center,
                    FormattedText = periodText
                };
                Grid.SetColumn(periodLabel, 1);
                Grid.SetRow(periodLabel, 0);
                grid.Children.Add(periodLabel);

                var contractLabel = new Label
                {
                    FontFamily = FindResource<string>("InterSemiBold"),
                    FontSize = 12,
                    HorizontalOptions = LayoutOptions.Start,
                    TextColor = FindResource<Color>("DarkerGreyText"),
                    VerticalOptions = LayoutOptions.Center
                };
                contractLabel.SetBinding(Label.TextProperty, nameof(PersonPayPeriodConfirmationContract.WorkContractName));
                Grid.SetColumn(contractLabel, 1);
                Grid.SetRow(contractLabel, 1);
                grid.Children.Add(contractLabel);

                var disagreedLabel = new Label
                {
                    StyleId = "DisagreedLabel",
                    Style = FindResource<Style>("DisagreedLabelStyle")
                };

                var disagreedFrame = new Frame
                {
                    StyleId = "RoundedFramePendingDisagreed",
                    Style = FindResource<Style>("DateFrameDisagreedStyle"),
                    Content = disagreedLabel
                };
                // The badge is shown only while IsDisagreed is true. It spans both text rows in
                // the last column.
                disagreedFrame.SetBinding(IsVisibleProperty, nameof(PersonPayPeriodConfirmationContract.IsDisagreed));
                Grid.SetColumn(disagreedFrame, 3);
                Grid.SetRow(disagreedFrame, 0);
                Grid.SetRowSpan(disagreedFrame, 2);
                grid.Children.Add(disagreedFrame);

                var separator = new ListSeparatorLineView
                {
                    BackgroundColor = FindResource<Color>("LightGreyColor"),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetColumn(separator, 0);
                // Spanning all four columns in the last Auto row draws the line under the whole
                // entry.
                Grid.SetColumnSpan(separator, 4);
                Grid.SetRow(separator, 2);
                grid.Children.Add(separator);

                stack.Children.Add(grid);
                frame.Content = stack;
                return frame;
            });
        }

        /// <summary>
        /// The value is cast to T, so the resource stored under the key must have that type. An
        /// OnPlatform&lt;string&gt; is first converted to its string.
        /// </summary>
        private T FindResource<T>(string key)
        {
            // The application's dictionary is used when the page has no resources or lacks the
            // key.
            if (!(Resources != null && Resources.TryGetValue(key, out var value)))
            {
                value = Application.Current.Resources[key];
            }

            // A per-platform value (the fonts) gives this platform's, as it does in XAML.
            return (T)(value is OnPlatform<string> font ? (string)font : value);
        }
    }
}
