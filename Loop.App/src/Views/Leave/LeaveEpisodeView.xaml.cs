/*
 * Builds the leave episode card in code rather than from XAML. InitializeComponent fills this
 * view's Resources with style dictionaries and converters, then builds an Expander. The Expander's
 * header grid shows the status, leave icons, reason, dates and day count, all bound to the episode
 * in the binding context. The Expander's commands, and its enabled state, come from the binding
 * context of the nearest page ancestor. The constructor registers the view by name so the icon key
 * template can bind its warnings command to this view.
 */
using System;

using Loop.App.Converters;
using Loop.App.Pages;
using Loop.App.Styling;
using Loop.App.Views.Common;
using Loop.Core.Roster.Models.Leave;

using Xamarin.CommunityToolkit.UI.Views;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Loop.App.Views.Leave
{
    public partial class LeaveEpisodeView : ContentView
    {
        /// <summary>
        /// What the remove button of a requested episode runs, with the episode.
        /// </summary>
        public static readonly BindableProperty RemoveEpisodeCommandProperty = BindableProperty.Create(nameof(RemoveEpisodeCommand), typeof(ICommand), typeof(LeaveEpisodeView));

        /// <summary>
        /// What a tap on the episode's warnings runs, with the episode.
        /// </summary>
        public static readonly BindableProperty SelectWarningsCommandProperty = BindableProperty.Create(nameof(SelectWarningsCommand), typeof(ICommand), typeof(LeaveEpisodeView));

        /// <summary>
        /// InitializeComponent assigns these fields while it builds the tree;
        /// LeaveEpisodeViewControl is simply this view.
        /// </summary>
        private LeaveEpisodeView LeaveEpisodeViewControl;
        private Label RequestStatusLabel;
        private StackLayout LeaveIconsContainer;
        private Frame TimePeriodFrame;
        private Label TimePeriodLabel;
        private Label UnvailabilityReasonLabel;
        private Label StartDateTimeLabel;
        private Label StartEndTimeLabel;
        private Label NumberOfDaysLabel;

        public LeaveEpisodeView()
        {
            InitializeComponent();

            // IconKeyTemplate.FindByName looks up "LeaveEpisodeViewControl" in the name scope of
            // this view, its only parent. Without this registration, loading an icon key throws
            // KeyNotFoundException.
            var nameScope = new NameScope();
            NameScope.SetNameScope(this, nameScope);
            ((INameScope)nameScope).RegisterName(nameof(LeaveEpisodeViewControl), this);
        }

        public ICommand RemoveEpisodeCommand
        {
            get => (ICommand)GetValue(RemoveEpisodeCommandProperty);
            set => SetValue(RemoveEpisodeCommandProperty, value);
        }

        public ICommand SelectWarningsCommand
        {
            get => (ICommand)GetValue(SelectWarningsCommandProperty);
            set => SetValue(SelectWarningsCommandProperty, value);
        }

        /// <summary>
        /// An icon of the episode's header, coloured by what it says (requested, rejected, ...).
        /// </summary>
        private object LoadLeaveIconTemplate()
        {
            // Each entry of Icons is the binding context here. A missing key gives null from
            // FindResource<T> instead of throwing, unlike the icon key template's lookup.
            var icon = new Label { Style = FindResource<Style>("DutyIconStyle") };
            icon.SetBinding(Label.TextProperty, nameof(LeaveIconKey.Icon));
            icon.SetBinding(Label.TextColorProperty, new Binding(nameof(LeaveIconKey.LeaveIcon), converter: FindResource<IValueConverter>("LeaveIconToColorConverter")));
            return icon;
        }

        private object LoadEpisodeContentTemplate() => CreateEpisodeDetailsView();

        /// <summary>
        /// This view is the only parent, so lookups check this view's Resources, then the
        /// application's.
        /// </summary>
        private object CreateIconKeyView() => new EpisodeTemplate.IconKeyTemplate { parentValues = new object[] { this } }.LoadDataTemplate();

        private object CreateNoteView() => new Templates.DutyNoteTemplate().LoadDataTemplate();

        private sealed partial class EpisodeTemplate
        {
            internal sealed partial class IconKeyTemplate
            {
                /// <summary>
                /// This must be set before LoadDataTemplate, as the object initializer in
                /// CreateIconKeyView does, because both lookups iterate it in order.
                /// </summary>
                internal object[] parentValues;
            }
        }

        private sealed partial class Templates
        {
        }

        /// <summary>
        /// Resources must be filled before any FindResource call below.
        /// </summary>
        private void InitializeComponent()
        {
            var localizedTimeConverter = new LocalizedTimeConverter();
            var localizedLongDateConverter = new LocalizedLongDateConverter();

            Resources = new ResourceDictionary();
            Resources.MergedDictionaries.Add(new ElementStyles());
            Resources.MergedDictionaries.Add(new RosteringStyles());
            Resources.Add("LocalizedDateTimeConverter", new LocalizedDateTimeConverter());
            Resources.Add("LocalizedTimeConverter", localizedTimeConverter);
            Resources.Add("LeaveIconToColorConverter", new LeaveIconToColorConverter());
            Resources.Add("LocalizedLongDateConverter", localizedLongDateConverter);

            LeaveEpisodeViewControl = this;
            BackgroundColor = FindResource<Color>("WhiteColor");

            var inverseBoolConverter = FindResource<IValueConverter>("InverseBoolConverter");
            var secondaryLabelStyle = FindResource<Style>("SecondaryLabelStyle");

            var expander = new Expander();
            expander.SetBinding(Expander.CommandProperty, new Binding(
                "BindingContext.RosterItemExpandedCommand",
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(BaseContentPage))));
            expander.SetBinding(Expander.CommandParameterProperty, new Binding("."));
            expander.SetBinding(Expander.ForceUpdateSizeCommandProperty, new Binding(
                "BindingContext.ForceUpdateSizeCommand",
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
            expander.SetBinding(Expander.IsExpandedProperty, new Binding("IsExpanded", BindingMode.TwoWay));
            expander.SetBinding(IsEnabledProperty, new Binding(
                "BindingContext.IsBusy",
                converter: inverseBoolConverter,
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(BaseContentPage))));

            var header = new StackLayout
            {
                BackgroundColor = FindResource<Color>("WhiteColor"),
                Spacing = 0
            };

            var grid = new Grid
            {
                Margin = new Thickness(10),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 6 },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                ColumnSpacing = 10,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            var colorBar = new BoxView
            {
                Margin = new Thickness(0, 0, 0, 6),
                BackgroundColor = FindResource<Color>("Unavailability"),
                CornerRadius = new CornerRadius(3)
            };
            Grid.SetRow(colorBar, 0);
            Grid.SetRowSpan(colorBar, 4);
            Grid.SetColumn(colorBar, 0);
            grid.Children.Add(colorBar);

            RequestStatusLabel = new Label
            {
                Style = secondaryLabelStyle
            };
            Grid.SetRow(RequestStatusLabel, 0);
            Grid.SetColumn(RequestStatusLabel, 1);
            RequestStatusLabel.SetBinding(Label.TextProperty, new Binding("RequestStatus"));
            grid.Children.Add(RequestStatusLabel);

            var statusContainer = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };
            Grid.SetRow(statusContainer, 0);
            Grid.SetColumn(statusContainer, 2);

            LeaveIconsContainer = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 0),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Orientation = StackOrientation.Horizontal
            };
            LeaveIconsContainer.SetBinding(IsVisibleProperty, new Binding("HasIcons"));
            LeaveIconsContainer.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("Icons"));
            BindableLayout.SetItemTemplate(LeaveIconsContainer, new DataTemplate(LoadLeaveIconTemplate));
            statusContainer.Children.Add(LeaveIconsContainer);

            TimePeriodFrame = new Frame
            {
                Margin = new Thickness(0),
                CornerRadius = 9f,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.End,
                IsVisible = false,
                VerticalOptions = LayoutOptions.Center,
                Padding = Device.RuntimePlatform == Device.Android ? new Thickness(0, 0, 0, 2) : new Thickness(0)
            };

            TimePeriodLabel = new Label
            {
                FontFamily = FindResource<string>("InterRegular"),
                FontSize = 12,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = FindResource<Color>("WhiteColor"),
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            TimePeriodFrame.Content = TimePeriodLabel;
            statusContainer.Children.Add(TimePeriodFrame);
            grid.Children.Add(statusContainer);

            UnvailabilityReasonLabel = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Style = FindResource<Style>("PrimaryLabelStyleOneLine"),
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(UnvailabilityReasonLabel, 1);
            Grid.SetColumn(UnvailabilityReasonLabel, 1);
            Grid.SetColumnSpan(UnvailabilityReasonLabel, 2);
            UnvailabilityReasonLabel.SetBinding(Label.TextProperty, new Binding("ReasonLongName"));
            grid.Children.Add(UnvailabilityReasonLabel);

            var dateContainer = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };
            Grid.SetRow(dateContainer, 2);
            Grid.SetColumn(dateContainer, 1);
            Grid.SetColumnSpan(dateContainer, 2);

            var calendarIconLabel = new Label
            {
                Margin = new Thickness(0, 2, 0, 0),
                FontFamily = FindResource<string>("AllocateIconsRegular"),
                FontSize = 16,
                Text = "\uEC43",
                TextColor = FindResource<Color>("DarkerGreyText"),
                VerticalOptions = LayoutOptions.Center
            };
            dateContainer.Children.Add(calendarIconLabel);

            StartDateTimeLabel = new Label
            {
                Style = secondaryLabelStyle,
                VerticalTextAlignment = TextAlignment.Center
            };
            StartDateTimeLabel.SetBinding(IsVisibleProperty, new Binding("IsMultipleDays", converter: inverseBoolConverter));
            var startDateTimeText = new FormattedString();
            var startDateSpan = new Span();
            startDateSpan.SetBinding(Span.TextProperty, new Binding("StartDate", converter: localizedLongDateConverter));
            startDateTimeText.Spans.Add(startDateSpan);
            startDateTimeText.Spans.Add(new Span { Text = ", " });
            var startTimeSpan = new Span();
            startTimeSpan.SetBinding(Span.TextProperty, new Binding("StartTime", converter: localizedTimeConverter));
            startDateTimeText.Spans.Add(startTimeSpan);
            startDateTimeText.Spans.Add(new Span { Text = "-" });
            var endTimeSpan = new Span();
            endTimeSpan.SetBinding(Span.TextProperty, new Binding("EndTime", converter: localizedTimeConverter));
            startDateTimeText.Spans.Add(endTimeSpan);
            StartDateTimeLabel.FormattedText = startDateTimeText;
            dateContainer.Children.Add(StartDateTimeLabel);

            StartEndTimeLabel = new Label
            {
                Style = secondaryLabelStyle,
                VerticalTextAlignment = TextAlignment.Center
            };
            StartEndTimeLabel.SetBinding(IsVisibleProperty, new Binding("IsMultipleDays"));
            var startEndDateText = new FormattedString();
            var rangeStartSpan = new Span();
            rangeStartSpan.SetBinding(Span.TextProperty, new Binding("StartDate", converter: localizedLongDateConverter));
            startEndDateText.Spans.Add(rangeStartSpan);
            startEndDateText.Spans.Add(new Span { Text = "-" });
            var rangeEndSpan = new Span();
            rangeEndSpan.SetBinding(Span.TextProperty, new Binding("EndDate", converter: localizedLongDateConverter));
            startEndDateText.Spans.Add(rangeEndSpan);
            StartEndTimeLabel.FormattedText = startEndDateText;
            dateContainer.Children.Add(StartEndTimeLabel);
            grid.Children.Add(dateContainer);

            NumberOfDaysLabel = new Label
            {
                HorizontalOptions = LayoutOptions.End,
                Style = secondaryLabelStyle,
                TextColor = FindResource<Color>("DarkGreyText"),
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(NumberOfDaysLabel, 2);
            Grid.SetColumn(NumberOfDaysLabel, 2);
            NumberOfDaysLabel.SetBinding(Label.TextProperty, new Binding("NumberOfDays"));
            grid.Children.Add(NumberOfDaysLabel);

            header.Children.Add(grid);
            header.Children.Add(new ListSeparatorLineView());

            expander.Header = header;
            expander.ContentTemplate = new DataTemplate(LoadEpisodeContentTemplate);

            Content = expander;
        }

        /// <summary>
        /// Looks in this view's resources, including merged dictionaries, then the application's;
        /// returns default when the key is absent and throws if the stored value is not a T.
        /// </summary>
        private T FindResource<T>(string key)
        {
            if (Resources.TryGetValue(key, out var value)
                || (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value)))
            {
                // A per-platform value (the fonts) gives this platform's, as it does in XAML.
                return (T)(value is OnPlatform<string> font ? (string)font : value);
            }

            // A missing Color yields default(Color), and a missing Style or converter yields null,
            // so the view still builds.
            return default(T);
        }
    }
}
