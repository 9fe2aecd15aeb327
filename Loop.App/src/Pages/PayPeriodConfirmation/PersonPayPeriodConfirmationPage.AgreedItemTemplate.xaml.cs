/*
 * Builds, in code, the visual tree for one item in a list of pay-period confirmations: an outer
 * frame holding a tappable horizontal stack, and a grid inside it with a calendar icon, the period
 * dates, the work contract name, an agreed badge and a separator line. Each item's controls bind
 * to a PersonPayPeriodConfirmationContract through the inherited BindingContext. Tapping runs a
 * navigation command taken from the page and passes the item itself. A name scope on the outer
 * frame lets the badge and its label be looked up by name inside each item. Fonts, colours, styles
 * and the icon are read from application resources, so those keys must exist when this runs.
 */
namespace Loop.App.Pages.PayPeriodConfirmation
{
    using Loop.Core.Roster.Models.PersonPayPeriodConfirmations;
    using Xamarin.CommunityToolkit.Effects;
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;

    public partial class PersonPayPeriodConfirmationPage : BaseContentPage
    {
        #region PersonPayPeriodsConfirmationPage template object

        /// <summary>
        /// Each call builds a fresh tree with its own controls and name scope, so items never share
        /// elements.
        /// </summary>
        private object LoadDataTemplate ()
        {
            var frame = new Frame
            {
                Margin = 5d,
                Padding = 5d,
                CornerRadius = 5f,
                HasShadow = false,
            };

            // Giving every item its own scope lets each one register the same names further down
            // without clashing with other items or the page.
            INameScope nameScope = new NameScope();
            NameScope.SetNameScope(frame, nameScope);

            var stackLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
            };
            stackLayout.SetValue(TouchEffect.AnimationDurationProperty, Styling.AnimationConfiguration.AnimationDuration);
            // The command is read from the element registered as Self rather than from the item,
            // whose context is the confirmation contract. FindByName runs once, when the template
            // is built.
            stackLayout.SetBinding(TouchEffect.CommandProperty, new Binding("BindingContext.NavigateToRosterPeriodCommand", source: this.FindByName<object>("Self")));
            // The path "." passes the whole bound item as the command parameter.
            stackLayout.SetBinding(TouchEffect.CommandParameterProperty, new Binding("."));
            stackLayout.SetValue(TouchEffect.DisallowTouchThresholdProperty, Styling.AnimationConfiguration.DisallowTouchThreshold);
            // With native animation off, the opacity and pulse values set below drive the press
            // feedback.
            stackLayout.SetValue(TouchEffect.NativeAnimationProperty, false);
            stackLayout.SetValue(TouchEffect.NormalOpacityProperty, Styling.AnimationConfiguration.AnimationNormalOpacity);
            stackLayout.SetValue(TouchEffect.PressedOpacityProperty, Styling.AnimationConfiguration.AnimationPressedOpacity);
            stackLayout.SetValue(TouchEffect.PulseCountProperty, Styling.AnimationConfiguration.PulseCount);

            // The fixed columns take 50 + 200 + 90 = 340 of the 500 requested width, leaving about
            // 160 for the star column. Rows 0 and 1 hold the text lines and row 2 holds the
            // separator.
            var grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 50d },
                    new ColumnDefinition { Width = 200d },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = 90d },
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                },
                WidthRequest = 500d,
            };

            var calendarImage = new Image
            {
                Source = (ImageSource)Application.Current.Resources["CalendarIconFontImageSource"],
                HeightRequest = 25d,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 25d,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(calendarImage, 0);
            Grid.SetRow(calendarImage, 0);
            // The icon spans both text rows, so it sits vertically centred beside the period and
            // the contract name.
            Grid.SetRowSpan(calendarImage, 2);
            grid.Children.Add(calendarImage);

            var periodSpan = new Span();
            // A null source makes the span bind to the item's inherited BindingContext.
            periodSpan.SetBinding(Span.TextProperty, new Binding(
                path: nameof(PersonPayPeriodConfirmationContract.StartEndDatePeriod),
                mode: BindingMode.Default,
                converter: null,
                converterParameter: null,
                stringFormat: null,
                source: null));

            // NoWrap keeps the date range on a single line within the 200-wide column.
            var periodLabel = new Label
            {
                FontFamily = (string)Application.Current.Resources["InterSemiBold"],
                FontSize = 13,
                HorizontalOptions = LayoutOptions.Start,
                LineBreakMode = LineBreakMode.NoWrap,
                TextColor = (Color)Application.Current.Resources["DarkTextColor"],
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0,0,0,0),
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        periodSpan,
                    },
                },
            };
            Grid.SetColumn(periodLabel, 1);
            Grid.SetRow(periodLabel, 0);
            grid.Children.Add(periodLabel);

            var contractLabel = new Label
            {
                FontFamily = (string)Application.Current.Resources["InterSemiBold"],
                FontSize = 12,
                HorizontalOptions = LayoutOptions.Start,
                TextColor = (Color)Application.Current.Resources["DarkerGreyText"],
                VerticalOptions = LayoutOptions.Center
            };
            contractLabel.SetBinding(Label.TextProperty, new Binding(path: nameof(PersonPayPeriodConfirmationContract.WorkContractName), mode:BindingMode.Default, converter:null, converterParameter:null, stringFormat: null, source: null));
            Grid.SetColumn(contractLabel, 1);
            Grid.SetRow(contractLabel, 1);
            grid.Children.Add(contractLabel);

            var agreedLabel = new Label
            {
                Style = (Style)Application.Current.Resources["AgreedLabelStyle"],
                StyleId = "AgreedLabel",
            };

            var agreedLabelFrame = new Frame
            {
                StyleId = "RoundedFramePendingDisagreed",
                Style = (Style)Application.Current.Resources["DateFrameAgreedStyle"],
                Content = agreedLabel,
            };
            // The badge frame is visible only while the item's IsAgreed value is true.
            agreedLabelFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding(source: null, path: nameof(PersonPayPeriodConfirmationContract.IsAgreed), mode:BindingMode.Default, converter:null, converterParameter:null, stringFormat: null));
            // Column 3 is the fixed 90-wide column at the right edge, and the badge spans both
            // text rows.
            Grid.SetColumn(agreedLabelFrame, 3);
            Grid.SetRow(agreedLabelFrame, 0);
            Grid.SetRowSpan(agreedLabelFrame, 2);
            grid.Children.Add(agreedLabelFrame);

            // These names match the StyleId values set above, so lookups by either value give the
            // same element.
            nameScope.RegisterName("RoundedFramePendingDisagreed", agreedLabelFrame);
            nameScope.RegisterName("AgreedLabel", agreedLabel);

            var listSeparatorLine = new Views.Common.ListSeparatorLineView
            {
                BackgroundColor = (Color)Application.Current.Resources["LightGreyColor"],
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            // The separator spans all four columns in the last row, drawing a full-width line
            // under each item.
            Grid.SetColumn(listSeparatorLine, 0);
            Grid.SetColumnSpan(listSeparatorLine, 4);
            Grid.SetRow(listSeparatorLine, 2);
            grid.Children.Add(listSeparatorLine);

            stackLayout.Children.Add(grid);
            // The stack is the frame's only content, so the whole item area responds to the touch
            // effect.
            frame.Content = stackLayout;

            return frame;
        }
        #endregion
    }
}
