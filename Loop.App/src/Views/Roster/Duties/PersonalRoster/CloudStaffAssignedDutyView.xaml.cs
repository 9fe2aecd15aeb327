/*
 * Builds a duty card in code: an Expander whose header shows a colour bar, activity names, icons,
 * block and customer details, times and costs, and whose body comes from a template loaded when
 * the card expands. InitializeComponent creates every control and assigns the fields. The
 * constructor must therefore bind the name labels and colour bar only after it returns. Header
 * bindings read the duty item in the binding context. The expander's commands and busy state come
 * from the nearest ancestor page. ActionButtonsVisible is read each time the expanded body is
 * built, to hide its buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Loop.App.Converters;
using Loop.App.Pages;
using Loop.App.Styling;
using Loop.App.Utilities;
using Loop.App.Views.Common;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CloudStaffAssignedDutyView : ContentView
    {
        /// <summary>
        /// Defaults to true and drives the separator row, which binds to this view itself as its
        /// source.
        /// </summary>
        public static readonly BindableProperty HasLineSeparatorProperty = BindableProperty.Create(nameof(HasLineSeparator), typeof(bool), typeof(CloudStaffAssignedDutyView), true);

        public static readonly BindableProperty ScrollOrientationProperty = BindableProperty.Create(nameof(ScrollOrientation), typeof(ScrollOrientation), typeof(CloudStaffAssignedDutyView), ScrollOrientation.Vertical);

        /// <summary>
        /// Hides the card's buttons (add timesheet) where the card is only shown.
        /// </summary>
        public static readonly BindableProperty ActionButtonsVisibleProperty = BindableProperty.Create(nameof(ActionButtonsVisible), typeof(bool), typeof(CloudStaffAssignedDutyView), true);

        private CloudStaffAssignedDutyView CloudStaffAssignedDutyViewControl;
        private BoxView DutyColorUserBoxView;
        private BoxView DutyColorBoxView;
        private Label ActivityNameLabel;
        private Label BlockDutyIcon;
        private StackLayout DutyIconsContainer;
        private StackLayout TrustStack;
        private Label Trust;
        private BoxView ActivityFullNameStrike;
        private Label ActivityFullNameLabel;
        private Label StartEndTimeLabel;
        private Label ExtraInformation1Label;
        private Label ExtraInformationDutyCostLabel;

        public CloudStaffAssignedDutyView()
        {
            // Creates the controls held in the fields below; binding before this call would reach
            // null fields.
            InitializeComponent();

            ActivityNameLabel.SetBinding(Label.TextProperty, "ActivityName");
            ActivityFullNameLabel.SetBinding(Label.TextProperty, "ActivityFullName");
            // The "." path hands the whole duty item to the converter, so the colour can depend on
            // more than one property. This bar shows only when the duty is not cancelled by the
            // user; the other bar covers that case.
            DutyColorBoxView.SetBinding(BoxView.ColorProperty, new Binding(".", converter: new DutyBackgroundColorConverter()));
        }

        public bool HasLineSeparator
        {
            get => (bool)GetValue(HasLineSeparatorProperty);
            set => SetValue(HasLineSeparatorProperty, value);
        }

        public ScrollOrientation ScrollOrientation
        {
            get => (ScrollOrientation)GetValue(ScrollOrientationProperty);
            set => SetValue(ScrollOrientationProperty, value);
        }

        public bool ActionButtonsVisible
        {
            get => (bool)GetValue(ActionButtonsVisibleProperty);
            set => SetValue(ActionButtonsVisibleProperty, value);
        }

        /// <summary>
        /// The strike-through line of a cancelled duty is as wide as its name.
        /// </summary>
        private void ActivityFullNameLabel_SizeChanged(object sender, EventArgs e)
        {
            // Runs on every size change, so a label that becomes 120 wide gets a 120-wide strike
            // line.
            ActivityFullNameStrike.WidthRequest = ActivityFullNameLabel.Width;
        }

        /// <summary>
        /// The resources the icon rows of the card use, beside the application's.
        /// </summary>
        private static readonly Lazy<ResourceDictionary> IconResources = new Lazy<ResourceDictionary>(() =>
        {
            // Runs once, on first read, and every card shares the result; the local converter is
            // found before the merged rostering styles.
            var resources = new ResourceDictionary { { "DutyIconStyleConverter", new DutyIconStyleConverter() } };
            resources.MergedDictionaries.Add(new RosteringStyles());
            return resources;
        });

        private static object IconResource(string key)
        {
            // A key missing from both dictionaries reaches the application indexer, which throws.
            return IconResources.Value.TryGetValue(key, out var value) ? value : Application.Current.Resources[key];
        }

        private sealed class DutyIconDataTemplate
        {
            internal CloudStaffAssignedDutyView root;

            /// <summary>
            /// Each call builds a new template with its own converter and returns freshly created
            /// content.
            /// </summary>
            internal object LoadDataTemplate() => AssignedDutyView.CreateDutyIconTemplate(new DutyIconStyleConverter()).CreateContent();
        }

        private sealed class ExpandedContentDataTemplate
        {
            internal CloudStaffAssignedDutyView root;

            internal object LoadDataTemplate()
            {
                // The body's first child is expected to hold the buttons; if it is not a layout,
                // nothing is hidden.
                var content = (StackLayout)new ExpandedDutyTemplate().LoadDataTemplate();
                // The add timesheet button stays hidden where the card's buttons are turned off.
                if (!root.ActionButtonsVisible && content.Children[0] is Layout<View> details)
                {
                    // Only buttons that are direct children of that layout are affected.
                    foreach (var button in details.Children.OfType<Button>())
                    {
                        // The binding is removed first so that the bound value does not apply
                        // again and show the button.
                        button.RemoveBinding(IsVisibleProperty);
                        button.IsVisible = false;
                    }
                }

                return content;
            }
        }

        private sealed partial class ExpandedDutyTemplate
        {
        }

        private sealed class IconKeyTemplate
        {
            /// <summary>
            /// Resource lookups for the icon key rows go through IconResource, so shared card
            /// resources are checked before the application's.
            /// </summary>
            internal object LoadDataTemplate() => AssignedDutyView.CreateIconKeyTemplate(IconResource).CreateContent();
        }

        private sealed class DutyNoteTemplate
        {
            internal object LoadDataTemplate() => AssignedDutyView.CreateDutyNoteTemplate().CreateContent();
        }

        /// <summary>
        /// Builds the card in code; StaticResource lookups check expander styles, then this view,
        /// then the application, and throw KeyNotFoundException if none has the key.
        /// </summary>
        private void InitializeComponent()
        {
            var localizedTimeConverter = new LocalizedTimeConverter();
            Resources = new ResourceDictionary
            {
                { "DateTimeToShortTimeConverter", new DateTimeToShortTimeConverter() },
                { "ListCountToVisibilityConverter", new ListCountToVisibilityConverter() },
                { "LocalizedTimeConverter", localizedTimeConverter }
            };
            CloudStaffAssignedDutyViewControl = this;

            var expander = new Expander { Padding = new Thickness(0) };
            expander.Resources = new ResourceDictionary();
            expander.Resources.MergedDictionaries.Add(new RosteringStyles());

            object StaticResource(string key)
            {
                if (expander.Resources.TryGetValue(key, out var value)
                    || Resources.TryGetValue(key, out value)
                    || (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value)))
                {
                    return value is OnPlatform<string> font ? (string)font : value;
                }

                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }

            string Translate(string text) => (string)((IMarkupExtension)new TranslateExtension { Text = text }).ProvideValue(null);

            expander.SetBinding(Expander.CommandProperty, new Binding("BindingContext.RosterItemExpandedCommand",
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(BaseContentPage))));
            expander.SetBinding(Expander.CommandParameterProperty, new Binding("."));
            expander.SetBinding(Expander.ForceUpdateSizeCommandProperty, new Binding("BindingContext.ForceUpdateSizeCommand",
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
            expander.SetBinding(VisualElement.IsEnabledProperty, new Binding("BindingContext.IsBusy",
                converter: (IValueConverter)StaticResource("InverseBoolConverter"),
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(BaseContentPage))));
            expander.SetBinding(Expander.IsExpandedProperty, new Binding("IsExpanded", BindingMode.TwoWay));

            var headerGrid = new Grid
            {
                BackgroundColor = (Color)StaticResource("WhiteColor"),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 6 },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                ColumnSpacing = 10,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(10),
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = 1 }
                }
            };

            DutyColorUserBoxView = new BoxView
            {
                BackgroundColor = (Color)StaticResource("Cancelled"),
                CornerRadius = 3
            };
            Grid.SetColumn(DutyColorUserBoxView, 0);
            Grid.SetRow(DutyColorUserBoxView, 0);
            Grid.SetRowSpan(DutyColorUserBoxView, 4);
            DutyColorUserBoxView.SetBinding(VisualElement.IsVisibleProperty, "IsCancelledByUser");
            headerGrid.Children.Add(DutyColorUserBoxView);

            DutyColorBoxView = new BoxView { CornerRadius = 3 };
            Grid.SetColumn(DutyColorBoxView, 0);
            Grid.SetRow(DutyColorBoxView, 0);
            Grid.SetRowSpan(DutyColorBoxView, 4);
            DutyColorBoxView.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsCancelledByUser",
                converter: (IValueConverter)StaticResource("InverseBoolConverter")));
            headerGrid.Children.Add(DutyColorBoxView);

            ActivityNameLabel = new Label { Style = (Style)StaticResource("SecondaryLabelStyle") };
            Grid.SetColumn(ActivityNameLabel, 1);
            Grid.SetRow(ActivityNameLabel, 0);
            headerGrid.Children.Add(ActivityNameLabel);

            var headerIconsStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Orientation = StackOrientation.Horizontal
            };
            Grid.SetColumn(headerIconsStack, 2);
            Grid.SetRow(headerIconsStack, 0);

            var refNumberLabel = new Label
            {
                FontFamily = (string)StaticResource("AllocateIconsRegular"),
                HorizontalTextAlignment = TextAlignment.Start,
                IsVisible = true,
                Style = (Style)StaticResource("DescriptionLabelStyle"),
                TextColor = (Color)StaticResource("DarkGreyText")
            };
            refNumberLabel.SetBinding(Label.TextProperty, "RefNumber");
            headerIconsStack.Children.Add(refNumberLabel);

            BlockDutyIcon = new Label
            {
                FontFamily = (string)StaticResource("AllocateIconsRegular"),
                Style = (Style)StaticResource("DutyIconStyle"),
                Text = "\uF305",
                TextColor = (Color)StaticResource("DarkerGreyText"),
                VerticalOptions = LayoutOptions.Center
            };
            BlockDutyIcon.SetBinding(VisualElement.IsVisibleProperty, "IsBlockDuty");
            headerIconsStack.Children.Add(BlockDutyIcon);

            DutyIconsContainer = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 0, 5, 0),
                Orientation = StackOrientation.Horizontal,
                Spacing = 10
            };
            DutyIconsContainer.SetBinding(BindableLayout.ItemsSourceProperty, "DutyIcons");
            BindableLayout.SetItemTemplate(DutyIconsContainer, new DataTemplate(new DutyIconDataTemplate { root = this }.LoadDataTemplate));
            headerIconsStack.Children.Add(DutyIconsContainer);
            headerGrid.Children.Add(headerIconsStack);

            var blockAndTrustStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 3,
                VerticalOptions = LayoutOptions.EndAndExpand,
                WidthRequest = 150
            };
            Grid.SetColumn(blockAndTrustStack, 2);
            Grid.SetRow(blockAndTrustStack, 1);
            Grid.SetRowSpan(blockAndTrustStack, 2);

            var blockIdStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Orientation = StackOrientation.Horizontal
            };
            blockIdStack.SetBinding(VisualElement.IsVisibleProperty, "IsBlockDuty");
            blockIdStack.Children.Add(new Label
            {
                Style = (Style)StaticResource("DescriptionLabelStyle"),
                Text = Translate("BlockId")
            });
            var blockIdLabel = new Label { Style = (Style)StaticResource("DescriptionLabelStyle") };
            blockIdLabel.SetBinding(Label.TextProperty, "BlockDutyId");
            blockIdStack.Children.Add(blockIdLabel);
            blockAndTrustStack.Children.Add(blockIdStack);

            TrustStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Orientation = StackOrientation.Horizontal
            };
            TrustStack.Children.Add(new Label
            {
                FontFamily = (string)StaticResource("AllocateIconsRegular"),
                Margin = new Thickness(0, 2, 0, 0),
                Text = "\uEC31",
                TextColor = (Color)StaticResource("DarkerGreyText"),
                VerticalOptions = LayoutOptions.Center
            });
            Trust = new Label
            {
                LineBreakMode = LineBreakMode.TailTruncation,
                Style = (Style)StaticResource("DescriptionLabelStyle"),
                VerticalTextAlignment = TextAlignment.Center
            };
            Trust.SetBinding(Label.TextProperty, "WorkingCustomerName");
            TrustStack.Children.Add(Trust);
            blockAndTrustStack.Children.Add(TrustStack);
            headerGrid.Children.Add(blockAndTrustStack);

            var activityFullNameGrid = new Grid { HorizontalOptions = LayoutOptions.Start };
            Grid.SetColumn(activityFullNameGrid, 1);
            Grid.SetColumnSpan(activityFullNameGrid, 2);
            Grid.SetRow(activityFullNameGrid, 1);

            ActivityFullNameStrike = new BoxView
            {
                HorizontalOptions = LayoutOptions.Start,
                Style = (Style)StaticResource("LineStrikeThroughBoxViewStyle")
            };
            ActivityFullNameStrike.SetBinding(VisualElement.IsVisibleProperty, "IsCancelledOrDenied");
            activityFullNameGrid.Children.Add(ActivityFullNameStrike);

            ActivityFullNameLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                Style = (Style)StaticResource("PrimaryLabelStyleOneLine"),
                VerticalOptions = LayoutOptions.Center
            };
            ActivityFullNameLabel.SizeChanged += ActivityFullNameLabel_SizeChanged;
            activityFullNameGrid.Children.Add(ActivityFullNameLabel);
            headerGrid.Children.Add(activityFullNameGrid);

            var timeStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Horizontal
            };
            Grid.SetColumn(timeStack, 1);
            Grid.SetColumnSpan(timeStack, 2);
            Grid.SetRow(timeStack, 2);
            timeStack.Children.Add(new Label
            {
                FontFamily = (string)StaticResource("AllocateIconsRegular"),
                Margin = new Thickness(0, 2, 0, 0),
                Text = "\uEC43",
                TextColor = (Color)StaticResource("DarkerGreyText"),
                VerticalOptions = LayoutOptions.Center
            });

            var startTimeSpan = new Span();
            startTimeSpan.SetBinding(Span.TextProperty, new Binding("StartTime", converter: localizedTimeConverter));
            var endTimeSpan = new Span();
            endTimeSpan.SetBinding(Span.TextProperty, new Binding("EndTime", converter: localizedTimeConverter));
            var startEndTime = new FormattedString();
            startEndTime.Spans.Add(startTimeSpan);
            startEndTime.Spans.Add(new Span { Text = "-" });
            startEndTime.Spans.Add(endTimeSpan);
            StartEndTimeLabel = new Label
            {
                Style = (Style)StaticResource("SecondaryLabelStyle"),
                VerticalTextAlignment = TextAlignment.Center,
                FormattedText = startEndTime
            };
            timeStack.Children.Add(StartEndTimeLabel);
            headerGrid.Children.Add(timeStack);

            ExtraInformation1Label = new Label
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Margin = new Thickness(0, 0, 5, 0),
                Style = (Style)StaticResource("ExpandedContentLeftLabelStyle"),
                TextColor = (Color)StaticResource("DarkGreyText")
            };
            Grid.SetColumn(ExtraInformation1Label, 2);
            Grid.SetRow(ExtraInformation1Label, 1);
            ExtraInformation1Label.SetBinding(VisualElement.IsVisibleProperty, "HasBankBookingReference");
            ExtraInformation1Label.SetBinding(Label.TextProperty, "RefNumber");
            headerGrid.Children.Add(ExtraInformation1Label);

            var totalDutyCostSpan = new Span();
            totalDutyCostSpan.SetBinding(Span.TextProperty, "TotalDutyCost");
            var dutyCost = new FormattedString();
            dutyCost.Spans.Add(totalDutyCostSpan);
            dutyCost.Spans.Add(new Span { Text = "/" });
            dutyCost.Spans.Add(new Span
            {
                FontFamily = (string)StaticResource("InterRegular"),
                Text = Translate("Duty")
            });
            ExtraInformationDutyCostLabel = new Label
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Margin = new Thickness(0, 0, 5, 0),
                Style = (Style)StaticResource("ExpandedContentLeftLabelStyle"),
                TextColor = (Color)StaticResource("DarkGreyText"),
                FormattedText = dutyCost
            };
            Grid.SetColumn(ExtraInformationDutyCostLabel, 2);
            Grid.SetRow(ExtraInformationDutyCostLabel, 2);
            ExtraInformationDutyCostLabel.SetBinding(VisualElement.IsVisibleProperty, "HasTotalDutyCost");
            headerGrid.Children.Add(ExtraInformationDutyCostLabel);

            var separator = new ListSeparatorLineView();
            Grid.SetColumnSpan(separator, 3);
            Grid.SetRow(separator, 4);
            separator.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasLineSeparator", source: this));
            headerGrid.Children.Add(separator);

            expander.Header = headerGrid;
            expander.ContentTemplate = new DataTemplate(new ExpandedContentDataTemplate { root = this }.LoadDataTemplate);
            Content = expander;
        }
    }
}
