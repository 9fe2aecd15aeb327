/*
 * Builds in code the visual tree for one row of the historical contract list on the pay period
 * confirmation page. The row shows a calendar icon, the bound date period, the contract name and
 * agreed or disagreed badges whose visibility follows the item's flags. The grid holding these
 * sits in a horizontal stack with a touch effect. Tapping it runs a command taken from the
 * enclosing page's binding context, with the row's item as the parameter. A rounded frame wraps
 * everything, carries a name scope for the badge elements, and is returned as the row's root.
 * Fonts, colors, styles and the icon are dynamic resources, so they follow resource changes at
 * runtime.
 */
using System;
using Loop.App.Styling;
using Loop.App.Views.Common;
using Loop.Presentation.PayPeriodConfirmation;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.PayPeriodConfirmation
{
    public partial class PersonPayPeriodConfirmationPage : BaseContentPage
    {
        private sealed partial class HistoricalContractTemplates
        {
            internal sealed partial class ContractItemTemplate
            {
                /// <summary>
                /// Each call creates a fresh set of elements. Bindings without an explicit source
                /// resolve against the row's own binding context, the list item.
                /// </summary>
                internal object LoadDataTemplate()
                {
                    var calendarImage = new Image
                    {
                        HeightRequest = 25d,
                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        WidthRequest = 25d
                    };
                    Grid.SetColumn(calendarImage, 0);
                    Grid.SetRow(calendarImage, 0);
                    // Spanning rows 0 and 1 centres the icon vertically across both text lines in
                    // column 0.
                    Grid.SetRowSpan(calendarImage, 2);
                    calendarImage.SetDynamicResource(Image.SourceProperty, "CalendarIconFontImageSource");

                    var periodSpan = new Span();
                    // The period text goes through a single span inside a formatted string rather
                    // than the label's Text property.
                    periodSpan.SetBinding(Span.TextProperty, new Binding("StartEndDatePeriod"));
                    var periodText = new FormattedString();
                    periodText.Spans.Add(periodSpan);

                    var periodLabel = new Label
                    {
                        FontSize = 13d,
                        HorizontalOptions = LayoutOptions.Start,
                        LineBreakMode = LineBreakMode.NoWrap,
                        Margin = new Thickness(0d, 0d, 0d, 0d),
                        VerticalOptions = LayoutOptions.Center,
                        FormattedText = periodText
                    };
                    Grid.SetColumn(periodLabel, 1);
                    Grid.SetRow(periodLabel, 0);
                    periodLabel.SetDynamicResource(Label.FontFamilyProperty, "InterSemiBold");
                    periodLabel.SetDynamicResource(Label.TextColorProperty, "DarkTextColor");

                    var contractLabel = new Label
                    {
                        FontSize = 12d,
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.Center
                    };
                    Grid.SetColumn(contractLabel, 1);
                    Grid.SetRow(contractLabel, 1);
                    contractLabel.SetDynamicResource(Label.FontFamilyProperty, "InterSemiBold");
                    contractLabel.SetDynamicResource(Label.TextColorProperty, "DarkerGreyText");
                    // This label's text binds directly to the item's WorkContractName and is
                    // placed under the period label in column 1.
                    contractLabel.SetBinding(Label.TextProperty, new Binding("WorkContractName"));

                    var disagreedLabel = new Label
                    {
                        StyleId = "DisagreedLabel"
                    };
                    // No text is set on this label here, so anything it shows must come from the
                    // dynamic style.
                    disagreedLabel.SetDynamicResource(VisualElement.StyleProperty, "DisagreedLabelStyle");

                    var disagreedFrame = new Frame
                    {
                        StyleId = "RoundedFrameHistoricalDisagreed",
                        Content = disagreedLabel
                    };
                    // Both badge frames occupy the same cell, column 3 across rows 0 and 1. The
                    // IsDisagreed and IsAgreed bindings decide which one appears. If both are
                    // false the cell is empty; if both are true they render on top of each other.
                    Grid.SetColumn(disagreedFrame, 3);
                    Grid.SetRow(disagreedFrame, 0);
                    Grid.SetRowSpan(disagreedFrame, 2);
                    disagreedFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsDisagreed"));
                    disagreedFrame.SetDynamicResource(VisualElement.StyleProperty, "DateFrameDisagreedStyle");

                    var agreedLabel = new Label
                    {
                        StyleId = "AgreedLabel"
                    };
                    agreedLabel.SetDynamicResource(VisualElement.StyleProperty, "AgreedLabelStyle");

                    var agreedFrame = new Frame
                    {
                        StyleId = "RoundedFrameHistoricalAgreed",
                        Content = agreedLabel
                    };
                    Grid.SetColumn(agreedFrame, 3);
                    Grid.SetRow(agreedFrame, 0);
                    Grid.SetRowSpan(agreedFrame, 2);
                    agreedFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsAgreed"));
                    agreedFrame.SetDynamicResource(VisualElement.StyleProperty, "DateFrameAgreedStyle");

                    var separator = new ListSeparatorLineView
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand
                    };
                    Grid.SetColumn(separator, 0);
                    Grid.SetColumnSpan(separator, 4);
                    // Row 2 spanning all four columns places the separator as a line under the
                    // row's content.
                    Grid.SetRow(separator, 2);
                    separator.SetDynamicResource(VisualElement.BackgroundColorProperty, "LightGreyColor");

                    // The fixed columns take 50 + 200 + 90 = 340 units. With the 500 width
                    // request, that leaves about 160 units, less the grid's column spacing, for
                    // the empty star column between the text and the badge. Row 0 takes the
                    // remaining height while rows 1 and 2 size to their content.
                    var grid = new Grid
                    {
                        ColumnDefinitions =
                        {
                            new ColumnDefinition { Width = new GridLength(50d) },
                            new ColumnDefinition { Width = new GridLength(200d) },
                            new ColumnDefinition { Width = GridLength.Star },
                            new ColumnDefinition { Width = new GridLength(90d) }
                        },
                        RowDefinitions =
                        {
                            new RowDefinition { Height = GridLength.Star },
                            new RowDefinition { Height = GridLength.Auto },
                            new RowDefinition { Height = GridLength.Auto }
                        },
                        WidthRequest = 500d
                    };
                    grid.Children.Add(calendarImage);
                    grid.Children.Add(periodLabel);
                    grid.Children.Add(contractLabel);
                    grid.Children.Add(disagreedFrame);
                    grid.Children.Add(agreedFrame);
                    grid.Children.Add(separator);

                    var touchLayout = new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal
                    };
                    touchLayout.SetValue(TouchEffect.AnimationDurationProperty, AnimationConfiguration.AnimationDuration);
                    // The row's own context is the item, so the command is read from the ancestor
                    // page's BindingContext through FindAncestor. If no such page is an ancestor,
                    // the binding yields no command and taps do nothing.
                    touchLayout.SetBinding(
                        TouchEffect.CommandProperty,
                        new Binding(
                            "BindingContext.NavigateToRosterPeriodCommand",
                            source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(PersonPayPeriodConfirmationPage))));
                    // The path "." passes the whole item, not one of its properties, to the
                    // navigation command.
                    touchLayout.SetBinding(TouchEffect.CommandParameterProperty, new Binding("."));
                    touchLayout.SetValue(TouchEffect.DisallowTouchThresholdProperty, AnimationConfiguration.DisallowTouchThreshold);
                    // With native animation off, press feedback comes from the opacity, duration
                    // and pulse values set around this line.
                    touchLayout.SetValue(TouchEffect.NativeAnimationProperty, false);
                    touchLayout.SetValue(TouchEffect.NormalOpacityProperty, AnimationConfiguration.AnimationNormalOpacity);
                    touchLayout.SetValue(TouchEffect.PressedOpacityProperty, AnimationConfiguration.AnimationPressedOpacity);
                    touchLayout.SetValue(TouchEffect.PulseCountProperty, AnimationConfiguration.PulseCount);
                    touchLayout.Children.Add(grid);

                    var roundedFrame = new Frame
                    {
                        CornerRadius = 5f,
                        HasShadow = false,
                        Margin = new Thickness(5d),
                        Padding = new Thickness(5d),
                        Content = touchLayout
                    };

                    // A new scope per call gives each row its own set of registered names, so the
                    // same four names can be registered again for every row without clashing. The
                    // names match the StyleId values set above, which lets FindByName on the frame
                    // locate the badges, as x:Name would in XAML.
                    var nameScope = new NameScope();
                    NameScope.SetNameScope(roundedFrame, nameScope);
                    ((INameScope)nameScope).RegisterName("RoundedFrameHistoricalDisagreed", disagreedFrame);
                    ((INameScope)nameScope).RegisterName("DisagreedLabel", disagreedLabel);
                    ((INameScope)nameScope).RegisterName("RoundedFrameHistoricalAgreed", agreedFrame);
                    ((INameScope)nameScope).RegisterName("AgreedLabel", agreedLabel);

                    // The outer rounded frame is the row's root.
                    return roundedFrame;
                }
            }
        }
    }
}
