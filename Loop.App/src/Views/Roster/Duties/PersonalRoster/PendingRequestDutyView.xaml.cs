/*
 * Builds the pending-request card in code. An Expander's header grid shows a colour strip,
 * activity names, icons, times and location above a separator, and its expanded content comes from
 * LoadPendingRequestDetails through the content template. The expand, resize and enabled bindings
 * read from the nearest page ancestor's BindingContext. Each element held in a field is registered
 * in the view's name scope under its field name.
 */
using System.Collections.Generic;
using Loop.App.Converters;
using Loop.App.Pages;
using Loop.App.Styling;
using Loop.App.Views.Common;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Loop.App.Views.Roster.Duties.PersonalRoster;

public partial class PendingRequestDutyView : ContentView
{
    /// <summary>
    /// Builds the card in code; FindStaticResource throws KeyNotFoundException for any key missing
    /// from the local dictionary, this view's Resources and the application's.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new ResourceDictionary();
        resources.MergedDictionaries.Add(new RosteringStyles());
        resources.Add("DutyIconStyleConverter", new DutyIconStyleConverter());
        var localizedTimeConverter = new LocalizedTimeConverter();
        resources.Add("LocalizedTimeConverter", localizedTimeConverter);
        resources.Add("LocalizedDateTimeConverter", new LocalizedDateTimeConverter());

        PendingRequestDutyViewControl = this;

        var expander = new Expander
        {
            Resources = resources,
            Padding = new Thickness(0)
        };
        expander.SetBinding(Expander.CommandProperty, new Binding(
            "BindingContext.RosterItemExpandedCommand",
            source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(BaseContentPage))));
        expander.SetBinding(Expander.CommandParameterProperty, new Binding("."));
        expander.SetBinding(Expander.ForceUpdateSizeCommandProperty, new Binding(
            "BindingContext.ForceUpdateSizeCommand",
            source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
        expander.SetBinding(Expander.IsExpandedProperty, new Binding("IsExpanded", BindingMode.OneWay));
        expander.SetBinding(IsEnabledProperty, new Binding(
            "BindingContext.IsBusy",
            converter: (IValueConverter)FindStaticResource(resources, "InverseBoolConverter"),
            source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(BaseContentPage))));

        var headerStack = new StackLayout { Spacing = 10 };

        var dutyGrid = new Grid
        {
            Margin = new Thickness(10),
            BackgroundColor = (Color)FindStaticResource(resources, "WhiteColor"),
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = new GridLength(6) },
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Auto }
            },
            ColumnSpacing = 10,
            HorizontalOptions = LayoutOptions.StartAndExpand,
            RowDefinitions =
            {
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto }
            }
        };

        DutyColorBoxView = new BoxView { CornerRadius = new CornerRadius(3) };
        Grid.SetRow(DutyColorBoxView, 0);
        Grid.SetRowSpan(DutyColorBoxView, 4);
        Grid.SetColumn(DutyColorBoxView, 0);
        dutyGrid.Children.Add(DutyColorBoxView);

        ActivityNameLabel = new Label
        {
            Style = (Style)FindStaticResource(resources, "SecondaryLabelStyle")
        };
        Grid.SetRow(ActivityNameLabel, 0);
        Grid.SetColumn(ActivityNameLabel, 1);
        dutyGrid.Children.Add(ActivityNameLabel);

        DutyIconsContainer = new StackLayout
        {
            Margin = new Thickness(0, 0, 5, 0),
            HorizontalOptions = LayoutOptions.End,
            Orientation = StackOrientation.Horizontal,
            Spacing = 10
        };
        Grid.SetRow(DutyIconsContainer, 0);
        Grid.SetColumn(DutyIconsContainer, 2);
        DutyIconsContainer.SetBinding(IsVisibleProperty, "HasDutyIcons");
        DutyIconsContainer.SetBinding(BindableLayout.ItemsSourceProperty, "DutyIcons");
        var dutyIconTemplate = new DataTemplate();
        ((IDataTemplate)dutyIconTemplate).LoadTemplate = new DutyIconDataTemplate
        {
            parentValues = new object[] { dutyIconTemplate, DutyIconsContainer, dutyGrid, headerStack, expander, this },
            root = this
        }.LoadDataTemplate;
        BindableLayout.SetItemTemplate(DutyIconsContainer, dutyIconTemplate);
        dutyGrid.Children.Add(DutyIconsContainer);

        var activityFullNameGrid = new Grid { HorizontalOptions = LayoutOptions.Start };
        Grid.SetRow(activityFullNameGrid, 1);
        Grid.SetColumn(activityFullNameGrid, 1);
        Grid.SetColumnSpan(activityFullNameGrid, 2);

        ActivityFullNameStrike = new BoxView
        {
            HorizontalOptions = LayoutOptions.Start,
            Style = (Style)FindStaticResource(resources, "LineStrikeThroughBoxViewStyle")
        };
        ActivityFullNameStrike.SetBinding(IsVisibleProperty, "IsCancelledOrDenied");
        activityFullNameGrid.Children.Add(ActivityFullNameStrike);

        ActivityFullNameLabel = new Label { HorizontalOptions = LayoutOptions.Center };
        ActivityFullNameLabel.SizeChanged += ActivityFullNameLabel_SizeChanged;
        ActivityFullNameLabel.Style = (Style)FindStaticResource(resources, "PrimaryLabelStyleOneLine");
        ActivityFullNameLabel.VerticalOptions = LayoutOptions.Center;
        activityFullNameGrid.Children.Add(ActivityFullNameLabel);
        dutyGrid.Children.Add(activityFullNameGrid);

        var timeStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Orientation = StackOrientation.Horizontal
        };
        Grid.SetRow(timeStack, 2);
        Grid.SetColumn(timeStack, 1);
        Grid.SetColumnSpan(timeStack, 2);

        var timeIconLabel = new Label
        {
            Margin = new Thickness(0, 2, 0, 0),
            FontFamily = (string)FindStaticResource(resources, "AllocateIconsRegular"),
            Text = "\uEC43",
            TextColor = (Color)FindStaticResource(resources, "DarkerGreyText"),
            VerticalOptions = LayoutOptions.Center
        };
        timeStack.Children.Add(timeIconLabel);

        StartEndTimeLabel = new Label
        {
            Style = (Style)FindStaticResource(resources, "SecondaryLabelStyle"),
            VerticalTextAlignment = TextAlignment.Center
        };
        var startTimeSpan = new Span();
        startTimeSpan.SetBinding(Span.TextProperty, new Binding("StartTime", converter: localizedTimeConverter));
        var endTimeSpan = new Span();
        endTimeSpan.SetBinding(Span.TextProperty, new Binding("EndTime", converter: localizedTimeConverter));
        var startEndTime = new FormattedString();
        startEndTime.Spans.Add(startTimeSpan);
        startEndTime.Spans.Add(new Span { Text = "-" });
        startEndTime.Spans.Add(endTimeSpan);
        StartEndTimeLabel.FormattedText = startEndTime;
        timeStack.Children.Add(StartEndTimeLabel);
        dutyGrid.Children.Add(timeStack);

        LocationStack = new StackLayout { HorizontalOptions = LayoutOptions.StartAndExpand };
        Grid.SetRow(LocationStack, 3);
        Grid.SetColumn(LocationStack, 1);
        Grid.SetColumnSpan(LocationStack, 2);
        LocationStack.SetBinding(IsVisibleProperty, "HasLocation");
        LocationStack.Orientation = StackOrientation.Horizontal;

        var locationIconLabel = new Label
        {
            Margin = new Thickness(0, 2, 0, 0),
            FontFamily = (string)FindStaticResource(resources, "AllocateIconsRegular"),
            Text = "\uEC31",
            TextColor = (Color)FindStaticResource(resources, "DarkerGreyText"),
            VerticalOptions = LayoutOptions.Center
        };
        LocationStack.Children.Add(locationIconLabel);

        LocationName = new Label
        {
            Style = (Style)FindStaticResource(resources, "SecondaryLabelStyle"),
            VerticalTextAlignment = TextAlignment.Center
        };
        LocationName.SetBinding(Label.TextProperty, "RosterLocationDetails.LocationName");
        LocationStack.Children.Add(LocationName);

        SiteName = new Label
        {
            Style = (Style)FindStaticResource(resources, "DescriptionLabelStyle"),
            VerticalTextAlignment = TextAlignment.Center
        };
        SiteName.SetBinding(IsVisibleProperty, "RosterLocationDetails.HasSite");
        SiteName.SetBinding(Label.TextProperty, "RosterLocationDetails.Site");
        LocationStack.Children.Add(SiteName);
        dutyGrid.Children.Add(LocationStack);

        headerStack.Children.Add(dutyGrid);

        var separator = new ListSeparatorLineView();
        separator.SetBinding(IsVisibleProperty, new Binding("HasLineSeparator", source: this));
        headerStack.Children.Add(separator);

        expander.Header = headerStack;

        var contentTemplate = new DataTemplate();
        ((IDataTemplate)contentTemplate).LoadTemplate = new ExpandedContentDataTemplate
        {
            parentValues = new object[] { contentTemplate, expander, this },
            root = this
        }.LoadDataTemplate;
        expander.ContentTemplate = contentTemplate;

        var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
        NameScope.SetNameScope(this, nameScope);
        void RegisterName(string name, Element element)
        {
            nameScope.RegisterName(name, element);
            if (element.StyleId == null)
            {
                element.StyleId = name;
            }
        }
        RegisterName("PendingRequestDutyViewControl", this);
        RegisterName("DutyColorBoxView", DutyColorBoxView);
        RegisterName("ActivityNameLabel", ActivityNameLabel);
        RegisterName("DutyIconsContainer", DutyIconsContainer);
        RegisterName("ActivityFullNameStrike", ActivityFullNameStrike);
        RegisterName("ActivityFullNameLabel", ActivityFullNameLabel);
        RegisterName("StartEndTimeLabel", StartEndTimeLabel);
        RegisterName("LocationStack", LocationStack);
        RegisterName("LocationName", LocationName);
        RegisterName("SiteName", SiteName);

        Content = expander;
    }

    /// <summary>
    /// Lookup order is local dictionary, then this view, then Application.Current, so local keys
    /// shadow application ones.
    /// </summary>
    private object FindStaticResource(ResourceDictionary resources, string key)
    {
        if (resources != null && resources.TryGetValue(key, out var value))
        {
            return value;
        }

        // While InitializeComponent runs, this view's Resources does not yet hold the expander's
        // dictionary, because the constructor merges that in afterwards.
        if (Resources != null && Resources.TryGetValue(key, out value))
        {
            return value;
        }

        if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
        {
            // A per-platform value (the fonts) gives this platform's, as it does in XAML.
            return value is OnPlatform<string> font ? (string)font : value;
        }

        // Also reached when Application.Current is null.
        throw new KeyNotFoundException($"StaticResource not found for key {key}");
    }
}
