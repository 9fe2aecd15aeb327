/*
 * Builds in code the item template for call-out times, where each item is a Grid holding an edit
 * view and a tappable summary card, and the item's IsEditMode decides which of the two is visible.
 * Commands are bound through the page's own BindingContext, so each item supplies only its
 * displayed values and edit state. The page view model handles start and end changes, saving,
 * removing, and picking rates and reasons. Styles, colors, converters and the icon font are
 * fetched by key through FindStaticResource, which checks the page's resources before the
 * application's.
 */
using System.Diagnostics.CodeAnalysis ;
using System.Runtime.CompilerServices;
using Loop.App.Services ;
using Loop.App.Styling ;
using Loop.App.Utilities ;
using Loop.App.Views.CallOuts ;
using Xamarin.CommunityToolkit.Effects ;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.CallOuts
{
    public partial class OnCallDutyDetailsPage : BaseContentPage
    {
        /// <summary>
        /// Returns a factory rather than a single view, so a fresh Grid and its children are built
        /// each time the template is applied to an item.
        /// </summary>
        private DataTemplate CreateCallOutTimeTemplate()
        {
            return new DataTemplate(() =>
            {
                var container = new Grid();

                var editView = new EditCallOutTimeView();
                // Setting source to this makes the binding resolve against the page, so the path
                // through BindingContext reaches the page view model; bindings without a source,
                // such as IsEditMode below, resolve against the item instead.
                editView.SetBinding(EditCallOutTimeView.EndTimeChangedCommandProperty, new Binding("BindingContext.EndTimeChangedCommand", source: this));
                editView.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsEditMode"));
                editView.SetBinding(EditCallOutTimeView.RemoveCallOutTimeCommandProperty, new Binding("BindingContext.RemoveCallOutTimeCommand", source: this));
                editView.SetBinding(EditCallOutTimeView.SaveCallOutTimeCommandProperty, new Binding("BindingContext.SaveCallOutTimeCommand", source: this));
                editView.SetBinding(EditCallOutTimeView.ShowRatesCommandProperty, new Binding("BindingContext.ShowRatesCommand", source: this));
                editView.SetBinding(EditCallOutTimeView.ShowReasonsCommandProperty, new Binding("BindingContext.ShowReasonsCommand", source: this));
                editView.SetBinding(EditCallOutTimeView.StartTimeChangedCommandProperty, new Binding("BindingContext.StartTimeChangedCommand", source: this));
                editView.SetBinding(EditCallOutTimeView.UseDefaultRateAndReasonProperty, new Binding("BindingContext.UseDefaultRateAndReason", source: this));
                container.Children.Add(editView);

                var summaryFrame = new Frame
                {
                    BackgroundColor = FindStaticResource<Color>("WhiteColor"),
                    CornerRadius = 10,
                    HasShadow = false
                };
                // The inverse converter keeps the two children exclusive: with IsEditMode true the
                // edit view shows and this frame hides, and with false the reverse.
                summaryFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsEditMode", converter: FindStaticResource<IValueConverter>("InverseBoolConverter")));
                summaryFrame.SetValue(TouchEffect.AnimationDurationProperty, AnimationConfiguration.AnimationDuration);
                // Tapping the summary calls the page's edit command, and the parameter bound below
                // with path "." is the item itself, so the command knows which call-out time to
                // edit.
                summaryFrame.SetBinding(TouchEffect.CommandProperty, new Binding("BindingContext.EditCallOutTimeCommand", source: this));
                summaryFrame.SetBinding(TouchEffect.CommandParameterProperty, new Binding("."));
                summaryFrame.SetValue(TouchEffect.DisallowTouchThresholdProperty, AnimationConfiguration.DisallowTouchThreshold);
                // Native animation is switched off, so the pressed feedback comes from the opacity
                // and duration values taken from AnimationConfiguration.
                summaryFrame.SetValue(TouchEffect.NativeAnimationProperty, false);
                summaryFrame.SetValue(TouchEffect.NormalOpacityProperty, AnimationConfiguration.AnimationNormalOpacity);
                summaryFrame.SetValue(TouchEffect.PressedOpacityProperty, AnimationConfiguration.AnimationPressedOpacity);

                var summaryLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal
                };

                var reasonLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Vertical,
                    Spacing = 0
                };

                var reasonLabel = new Label
                {
                    Style = FindStaticResource<Style>("ExpandedContentLeftLabelStyle")
                };
                reasonLabel.SetBinding(Label.TextProperty, new Binding("ReasonTitle"));
                reasonLayout.Children.Add(reasonLabel);

                var editIconLabel = new Label();
                // The automation name gives this icon-only label a name that accessibility tools
                // can read.
                editIconLabel.SetValue(Xamarin.Forms.AutomationProperties.NameProperty, Loop.App.Utilities.AutomationProperties.EditCallOutTime);
                editIconLabel.FontFamily = FindStaticResource<string>("AllocateIconsRegular");
                editIconLabel.FontSize = 20;
                editIconLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
                editIconLabel.Text = "\uE254";
                editIconLabel.TextColor = FindStaticResource<Color>("Blue");
                reasonLayout.Children.Add(editIconLabel);

                summaryLayout.Children.Add(reasonLayout);

                var rateLabel = new Label
                {
                    FontSize = 16,
                    Style = FindStaticResource<Style>("BoldLabelStyle")
                };
                rateLabel.SetBinding(Label.TextProperty, new Binding("RateTitle"));
                summaryLayout.Children.Add(rateLabel);

                var timeLabel = new Label
                {
                    Style = FindStaticResource<Style>("ExpandedContentLeftLabelStyle")
                };

                // The start and end times each pass through LocalizedTimeConverter and are joined
                // by a literal hyphen span, so the label reads as the start time, then "-", then
                // the end time.
                var timeText = new FormattedString();

                var startSpan = new Span();
                startSpan.SetBinding(Span.TextProperty, new Binding("StartCallOutTime", converter: FindStaticResource<IValueConverter>("LocalizedTimeConverter")));
                timeText.Spans.Add(startSpan);

                timeText.Spans.Add(new Span { Text = "-" });

                var endSpan = new Span();
                endSpan.SetBinding(Span.TextProperty, new Binding("EndCallOutTime", converter: FindStaticResource<IValueConverter>("LocalizedTimeConverter")));
                timeText.Spans.Add(endSpan);

                timeLabel.FormattedText = timeText;
                summaryLayout.Children.Add(timeLabel);

                summaryFrame.Content = summaryLayout;
                container.Children.Add(summaryFrame);

                return container;
            });
        }

        /// <summary>
        /// The page's Resources are tried first, and when they are null or lack the key, the lookup
        /// falls back to the application's dictionary through its indexer, with no further
        /// fallback. The cast to T throws if the stored value has another type, for example when a
        /// Color is requested for a key holding a Style.
        /// </summary>
        private T FindStaticResource<T>(string key)
        {
            if (!(Resources != null && Resources.TryGetValue(key, out var value)))
                value = Application.Current.Resources[key];

            // A per-platform value (the fonts) gives this platform's, as it does in XAML.
            return (T)(value is OnPlatform<string> font ? (string)font : value);
        }
    }
}
