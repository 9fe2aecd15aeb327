/*
 * Builds in code the card for a duty that is open to request. The card is an expander. Its header
 * shows a colour bar, the short and long shift names, duty icons, a vacancy counter that starts
 * hidden, and a localized start and end time. Its content is made by a template each time it
 * loads. The expander's command, size updates and enabled state bind to the enclosing page's
 * BindingContext, and IsExpanded binds two-way to the item. Lookups check the view's own
 * dictionary before the application resources.
 */
using System;

using Loop.App.Converters;
using Loop.App.Pages;
using Loop.App.Styling;
using Loop.App.Views.Common;
using Loop.App.Views.Roster.Duties.PersonalRoster;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;


namespace Loop.App.Views.Roster.Duties
{
    public partial class AvailableDutyView : ContentView
    {
        /// <summary>
        /// These controls are set only inside InitializeComponent, so they are null until the
        /// constructor has run it.
        /// </summary>
        private BoxView DutyColorBoxView;
        private Label ActivityNameLabel;
        private StackLayout DutyIconsContainer;
        private Frame CounterFrame;
        private Label CounterLabel;
        private Label ActivityFullNameLabel;
        private Label StartEndTimeLabel;

        public AvailableDutyView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The icons of the duty's header.
        /// </summary>
        private sealed class DutyIconDataTemplate
        {
            internal object[] parentValues;
            internal AvailableDutyView root;

            /// <summary>
            /// Every icon item gets a template from AssignedDutyView with a fresh converter.
            /// </summary>
            internal object LoadDataTemplate() => AssignedDutyView.CreateDutyIconTemplate(new DutyIconStyleConverter()).CreateContent();
        }

        /// <summary>
        /// The duty's details with the request button, when it is opened.
        /// </summary>
        private sealed class ExpandedContentDataTemplate
        {
            internal object[] parentValues;
            internal AvailableDutyView root;

            /// <summary>
            /// A new AvailableDutyTemplate is built on each load, with this view as its root.
            /// </summary>
            internal object LoadDataTemplate() => new AvailableDutyTemplate(root).LoadDataTemplate();
        }

        /// <summary>
        /// Looks up the view's own dictionary first, then the application resources; a key missing
        /// from both throws from Application.Current.Resources.
        /// </summary>
        private object GetResource(string key)
        {
            if (Resources.TryGetValue(key, out var value))
                return value;
            value = Application.Current.Resources[key];
            // A per-platform value (the fonts) gives this platform's, as it does in XAML.
            return value is OnPlatform<string> font ? (string)font : value;
        }

        /// <summary>
        /// Builds the expander whose header shows the duty, binding commands and enabled state to
        /// the enclosing page; the counter badge starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary();
            Resources.MergedDictionaries.Add(new ElementStyles());
            Resources.MergedDictionaries.Add(new RosteringStyles());
            var localizedTimeConverter = new LocalizedTimeConverter();
            Resources.Add("LocalizedTimeConverter", localizedTimeConverter);
            Resources.Add("BoolToColorConverter", new BoolToColorConverter());

            var expander = new Expander
            {
                Padding = new Thickness(0)
            };
            expander.SetBinding(Expander.CommandProperty,
                new Binding("BindingContext.RosterItemExpandedCommand",
                    source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(BaseContentPage))));
            expander.SetBinding(Expander.CommandParameterProperty, new Binding("."));
            expander.SetBinding(Expander.ForceUpdateSizeCommandProperty,
                new Binding("BindingContext.ForceUpdateSizeCommand",
                    source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
            expander.SetBinding(VisualElement.IsEnabledProperty,
                new Binding("BindingContext.IsBusy",
                    converter: (IValueConverter)GetResource("InverseBoolConverter"),
                    source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(BaseContentPage))));
            expander.SetBinding(Expander.IsExpandedProperty, new Binding("IsExpanded", BindingMode.TwoWay));

            var headerLayout = new StackLayout
            {
                BackgroundColor = (Color)GetResource("WhiteColor"),
                Spacing = 0
            };

            var headerGrid = new Grid
            {
                Margin = new Thickness(10),
                ColumnSpacing = 10,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(6) },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            DutyColorBoxView = new BoxView
            {
                Margin = new Thickness(0, 0, 0, 6),
                CornerRadius = new CornerRadius(3)
            };
            Grid.SetRow(DutyColorBoxView, 0);
            Grid.SetRowSpan(DutyColorBoxView, 4);
            Grid.SetColumn(DutyColorBoxView, 0);
            headerGrid.Children.Add(DutyColorBoxView);

            ActivityNameLabel = new Label
            {
                Style = (Style)GetResource("SecondaryLabelStyle")
            };
            Grid.SetRow(ActivityNameLabel, 0);
            Grid.SetColumn(ActivityNameLabel, 1);
            ActivityNameLabel.SetBinding(Label.TextProperty, new Binding("ShiftShortName"));
            headerGrid.Children.Add(ActivityNameLabel);

            DutyIconsContainer = new StackLayout
            {
                Margin = new Thickness(0, 0, 5, 0),
                HorizontalOptions = LayoutOptions.End,
                Orientation = StackOrientation.Horizontal,
                Spacing = 10
            };
            Grid.SetRow(DutyIconsContainer, 0);
            Grid.SetColumn(DutyIconsContainer, 2);
            var dutyIconTemplate = new DataTemplate();
            ((IDataTemplate)dutyIconTemplate).LoadTemplate = new DutyIconDataTemplate
            {
                parentValues = new object[] { dutyIconTemplate, DutyIconsContainer, headerGrid, headerLayout, expander, this },
                root = this
            }.LoadDataTemplate;
            BindableLayout.SetItemTemplate(DutyIconsContainer, dutyIconTemplate);
            headerGrid.Children.Add(DutyIconsContainer);

            CounterFrame = new Frame
            {
                Margin = new Thickness(0),
                BackgroundColor = (Color)GetResource("CounterRed"),
                CornerRadius = 9f,
                HasShadow = false,
                HeightRequest = 18,
                HorizontalOptions = LayoutOptions.End,
                IsVisible = false,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 32,
                Padding = Device.RuntimePlatform == Device.Android ? new Thickness(0, 0, 0, 3) : new Thickness(0)
            };
            Grid.SetRow(CounterFrame, 0);
            Grid.SetColumn(CounterFrame, 2);

            CounterLabel = new Label
            {
                FontFamily = (string)GetResource("InterSemiBold"),
                FontSize = 12,
                HorizontalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.TailTruncation,
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            CounterLabel.SetBinding(Label.TextProperty, new Binding("NumberOfVacancies"));
            CounterFrame.Content = CounterLabel;
            headerGrid.Children.Add(CounterFrame);

            ActivityFullNameLabel = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Style = (Style)GetResource("PrimaryLabelStyleOneLine"),
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(ActivityFullNameLabel, 1);
            Grid.SetColumn(ActivityFullNameLabel, 1);
            Grid.SetColumnSpan(ActivityFullNameLabel, 2);
            ActivityFullNameLabel.SetBinding(Label.TextProperty, new Binding("ShiftLongName"));
            headerGrid.Children.Add(ActivityFullNameLabel);

            var timeLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Horizontal
            };
            Grid.SetRow(timeLayout, 2);
            Grid.SetColumn(timeLayout, 1);
            Grid.SetColumnSpan(timeLayout, 2);

            var timeIconLabel = new Label
            {
                Margin = new Thickness(0, 2, 0, 0),
                FontFamily = (string)GetResource("AllocateIconsRegular"),
                FontSize = 16,
                Text = "\uEC43",
                TextColor = (Color)GetResource("DarkerGreyText"),
                VerticalOptions = LayoutOptions.Center
            };
            timeLayout.Children.Add(timeIconLabel);

            StartEndTimeLabel = new Label
            {
                Style = (Style)GetResource("SecondaryLabelStyle"),
                VerticalTextAlignment = TextAlignment.Center
            };
            var startSpan = new Span();
            startSpan.SetBinding(Span.TextProperty, new Binding("PlannedStart", converter: localizedTimeConverter));
            var endSpan = new Span();
            endSpan.SetBinding(Span.TextProperty, new Binding("PlannedEnd", converter: localizedTimeConverter));
            var timeText = new FormattedString();
            timeText.Spans.Add(startSpan);
            timeText.Spans.Add(new Span { Text = "-" });
            timeText.Spans.Add(endSpan);
            StartEndTimeLabel.FormattedText = timeText;
            timeLayout.Children.Add(StartEndTimeLabel);
            headerGrid.Children.Add(timeLayout);

            headerLayout.Children.Add(headerGrid);
            headerLayout.Children.Add(new ListSeparatorLineView());
            expander.Header = headerLayout;

            var contentTemplate = new DataTemplate();
            ((IDataTemplate)contentTemplate).LoadTemplate = new ExpandedContentDataTemplate
            {
                parentValues = new object[] { contentTemplate, expander, this },
                root = this
            }.LoadDataTemplate;
            expander.ContentTemplate = contentTemplate;

            Content = expander;
        }
    }
}
