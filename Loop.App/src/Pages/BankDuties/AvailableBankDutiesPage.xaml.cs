/*
 * Builds the available bank duties page entirely in code. The page is a three-row grid holding two
 * title bars, a tab bar and, in row 2, two refreshable lists: duties grouped by day, and unit
 * preferences. Each list's visibility follows a view model flag. Item templates are factories
 * registered as resources; inside them the item is the binding context, so commands are bound with
 * the page as source and a BindingContext path. Styles, colours and converters come from
 * FindStaticResource, page dictionary first, and fixed text comes from Translate. The built views
 * are kept in fields and registered by name, so ScrollToBottom only works once the constructor has
 * run InitializeComponent.
 */
using Loop.App.Controls;
using Loop.App.Converters;
using Loop.App.Views.BankDuties;
using Loop.App.Styling;
using Loop.App.ViewModels.BankDuties;
using Loop.App.ViewModels.BankDuties.Abstraction;
using Loop.App.Views.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.UnitPreferences;
using Loop.App.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.BankDuties
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvailableBankDutiesPage : BaseContentPage, IAvailableBankDutiesScrollActions
    {
        private AvailableBankDutiesPage BankDutiesPage;
        private CustomTabbedNavigation AvailableBankDutiesTabs;
        /// <summary>
        /// Set at the end of InitializeComponent and read by ScrollToBottom, so it is null before
        /// that runs.
        /// </summary>
        private CollectionView AvailableBankDutiesCollectionView;
        private CollectionView UnitPreferencesCollectionView;

        public AvailableBankDutiesPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only a source that implements IList is counted. For example, 10 items scroll to index 9
        /// at the end position, while an empty or non-list source leaves the view where it is.
        /// </summary>
        public void ScrollToBottom()
        {
            if (AvailableBankDutiesCollectionView.ItemsSource is System.Collections.IList items && items.Count > 0)
            {
                AvailableBankDutiesCollectionView.ScrollTo(items.Count - 1, position: ScrollToPosition.End);
            }
        }

        /// <summary>
        /// One day of duties: its heading (shown once a day) and the duty, which opens when tapped.
        /// </summary>
        private object LoadGroupedBankDutyTemplate()
        {
            var header = new BankDutyGroupedHeaderView();
            // The header flag is both passed to the view and used for its visibility, so a row
            // without a header takes no space.
            header.SetBinding(BankDutyGroupedHeaderView.IsHeaderVisibleProperty, nameof(GroupedDutyModel.IsHeaderVisible));
            header.SetBinding(IsVisibleProperty, nameof(GroupedDutyModel.IsHeaderVisible));
            // The date goes through the long date converter registered in InitializeComponent; if
            // the key were missing the cast would give null and the raw date would pass through.
            header.SetBinding(BankDutyGroupedHeaderView.TitleProperty, new Binding(nameof(GroupedDutyModel.Date), converter: (IValueConverter)FindStaticResource("LocalizedLongDateWithDayConverter")));
            header.SetBinding(BankDutyGroupedHeaderView.SubTitleProperty, nameof(GroupedDutyModel.SubTitle));

            var dutyView = new BankDutyView();
            dutyView.SetBinding(BindingContextProperty, nameof(GroupedDutyModel.RosterItem));

            var layout = new StackLayout { Spacing = 0, Children = { header, dutyView } };
            var tap = new TapGestureRecognizer();
            // Within the template the binding context is the row, so the page is the source and
            // the path reaches into its view model for the command.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SelectBankDutyCommand", source: this));
            // The duty view's context is already the day's duty.
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            dutyView.GestureRecognizers.Add(tap);
            return layout;
        }

        /// <summary>
        /// One unit and the user's preference for it, which a user allowed to change it picks from
        /// a popup.
        /// </summary>
        private object LoadUnitPreferenceTemplate()
        {
            var unitLabel = new Label { Margin = new Thickness(12), FontSize = 16 };
            unitLabel.SetBinding(Label.TextProperty, nameof(UnitPreferenceModel.OrgUnitName));

            // The picker and the plain label below show the same name; CanUserModifyUnitPreference
            // shows the picker and, through InverseBoolConverter, hides the label, so only one of
            // them appears.
            var picker = new ButtonPickerWithParameterView { Margin = new Thickness(12), FontSize = 16, HorizontalOptions = LayoutOptions.End };
            picker.SetBinding(ButtonPickerView.TitleSpan1Property, nameof(UnitPreferenceModel.UnitPreferenceName));
            picker.SetBinding(ButtonPickerWithParameterView.SelectUnitCommandProperty, new Binding("BindingContext.SelectUnitStatusCommand", source: this));
            picker.SetBinding(IsVisibleProperty, new Binding("BindingContext.CanUserModifyUnitPreference", source: this));

            var preferenceLabel = new Label { Margin = new Thickness(12), FontSize = 16, HorizontalOptions = LayoutOptions.End };
            preferenceLabel.SetBinding(Label.TextProperty, nameof(UnitPreferenceModel.UnitPreferenceName));
            preferenceLabel.SetBinding(IsVisibleProperty, new Binding("BindingContext.CanUserModifyUnitPreference", converter: (IValueConverter)FindStaticResource("InverseBoolConverter"), source: this));

            return new StackLayout
            {
                BackgroundColor = Color.White,
                Spacing = 0,
                Children = { unitLabel, picker, preferenceLabel, new ListSeparatorLineView() }
            };
        }

        /// <summary>
        /// Both title bars and both list views share row 0 or row 2; their inverse or separate
        /// visibility bindings decide which one shows.
        /// </summary>
        private void InitializeComponent()
        {
            var longDateWithDayConverter = new LocalizedLongDateWithDayConverter();
            var shortDateConverter = new LocalizedShortDateConverter();

            var resources = new ResourceDictionary();
            resources.MergedDictionaries.Add(new RosteringResources());
            resources.Add("LocalizedLongDateWithDayConverter", longDateWithDayConverter);
            resources.Add("LocalizedShortDateConverter", shortDateConverter);
            Resources = resources;

            var grayLabel = new Style(typeof(Label));
            grayLabel.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = FindStaticResource("InterRegular") });
            grayLabel.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindStaticResource("DarkGreyText") });
            grayLabel.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 16d });
            resources.Add("GrayLabel", grayLabel);
            resources.Add("GroupedBankDutyDataTemplate", new DataTemplate(LoadGroupedBankDutyTemplate));
            resources.Add("UnitPreferenceDataTemplate", new DataTemplate(LoadUnitPreferenceTemplate));

            var grid = new Grid { RowSpacing = 0 };
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            // Title bar shown when navigation is possible
            var titleView = new CustomTitleView();
            titleView.SetBinding(CustomTitleView.TitleProperty, new Binding("AvailableBankDutiesTitle"));
            titleView.SetValue(Grid.RowProperty, 0);
            titleView.SetBinding(VisualElement.IsVisibleProperty, new Binding("CanNavigate"));

            var backButton = new ImageButton();
            backButton.SetValue(Xamarin.Forms.AutomationProperties.NameProperty, Utilities.AutomationProperties.BackButton);
            backButton.SetBinding(ImageButton.CommandProperty, new Binding("BaseNavigateBackCommand"));
            backButton.Style = (Style)FindStaticResource("IconBackImageButtonStyle");
            titleView.SetValue(CustomTitleView.LeadingViewProperty, backButton);

            var filterButton = new ImageButton();
            filterButton.SetValue(Xamarin.Forms.AutomationProperties.NameProperty, Utilities.AutomationProperties.FilterButton);
            filterButton.SetBinding(ImageButton.CommandProperty, new Binding("FilterCommand"));
            filterButton.HorizontalOptions = LayoutOptions.EndAndExpand;
            filterButton.Source = (ImageSource)FindStaticResource("Filter");
            filterButton.Style = (Style)FindStaticResource("IconImageButtonStyle");
            titleView.SetValue(CustomTitleView.TrailingViewProperty, filterButton);
            grid.Children.Add(titleView);

            // Title bar shown when navigation is not possible
            var disabledTitleView = new CustomTitleView();
            disabledTitleView.SetBinding(CustomTitleView.TitleProperty, new Binding("AvailableBankDutiesTitle"));
            disabledTitleView.SetValue(Grid.RowProperty, 0);
            disabledTitleView.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("CanNavigate", converter: (IValueConverter)FindStaticResource("InverseBoolConverter")));

            var disabledBackButton = new ImageButton();
            disabledBackButton.SetValue(Xamarin.Forms.AutomationProperties.NameProperty, Utilities.AutomationProperties.BackButton);
            disabledBackButton.SetBinding(ImageButton.CommandProperty, new Binding("BaseNavigateBackCommand"));
            disabledBackButton.Style = (Style)FindStaticResource("IconBackDisabledImageButtonStyle");
            disabledTitleView.SetValue(CustomTitleView.LeadingViewProperty, disabledBackButton);

            var disabledFilterButton = new ImageButton();
            disabledFilterButton.SetValue(Xamarin.Forms.AutomationProperties.NameProperty, Utilities.AutomationProperties.FilterButton);
            disabledFilterButton.SetBinding(ImageButton.CommandProperty, new Binding("FilterCommand"));
            disabledFilterButton.HorizontalOptions = LayoutOptions.EndAndExpand;
            disabledFilterButton.Source = (ImageSource)FindStaticResource("Filter");
            disabledFilterButton.Style = (Style)FindStaticResource("IconImageButtonStyle");
            disabledTitleView.SetValue(CustomTitleView.TrailingViewProperty, disabledFilterButton);
            grid.Children.Add(disabledTitleView);

            // Tabs
            var tabs = new CustomTabbedNavigation();
            tabs.SetValue(Grid.RowProperty, 1);
            tabs.SetBinding(CustomTabbedNavigation.NumColsProperty, new Binding("Tabs.Count"));
            tabs.SetBinding(CustomTabbedNavigation.SelectedItemProperty, new Binding("SelectedTab"));
            tabs.Style = (Style)FindStaticResource("CustomNavigationTabbar");
            tabs.SetBinding(CustomTabbedNavigation.TabListProperty, new Binding("Tabs"));
            grid.Children.Add(tabs);

            // Available bank duties
            var dutiesRefreshView = new RefreshView();
            dutiesRefreshView.SetValue(Grid.RowProperty, 2);
            dutiesRefreshView.SetBinding(RefreshView.CommandProperty, new Binding("RefreshCommand"));
            dutiesRefreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding("IsRefreshing"));
            dutiesRefreshView.SetBinding(VisualElement.IsVisibleProperty, new Binding("DisplayAvailableBankDuties"));

            var dutiesCollectionView = new CollectionView();
            dutiesCollectionView.BackgroundColor = (Color)FindStaticResource("CollectionViewBackgroundColor");
            dutiesCollectionView.ItemTemplate = (DataTemplate)FindStaticResource("GroupedBankDutyDataTemplate");
            dutiesCollectionView.SetBinding(ItemsView.ItemsSourceProperty, new Binding("GroupedBankDuties"));
            dutiesCollectionView.SetBinding(ItemsView.RemainingItemsThresholdProperty, new Binding("RemainingItemsThreshold"));
            dutiesCollectionView.SetBinding(ItemsView.RemainingItemsThresholdReachedCommandProperty, new Binding("RemainingItemsThresholdReachedCommand"));
            dutiesCollectionView.SelectionMode = SelectionMode.None;

            var header = new StackLayout
            {
                BackgroundColor = (Color)FindStaticResource("DisabledButtonGreyColor"),
                Spacing = 0
            };
            var headerFrame = new Frame
            {
                Margin = new Thickness(0, 5, 0, 5),
                Padding = new Thickness(0),
                BackgroundColor = (Color)FindStaticResource("WhiteColor"),
                CornerRadius = 15f,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            var periodLabel = new Label
            {
                Margin = new Thickness(25, 6),
                FontFamily = (string)FindStaticResource("InterSemiBold"),
                FontSize = 13d,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            var period = new FormattedString();
            var startSpan = new Span();
            startSpan.SetBinding(Span.TextProperty, new Binding("StartDate", converter: shortDateConverter));
            period.Spans.Add(startSpan);
            period.Spans.Add(new Span { Text = " - " });
            var endSpan = new Span();
            endSpan.SetBinding(Span.TextProperty, new Binding("EndDate", converter: shortDateConverter));
            period.Spans.Add(endSpan);
            periodLabel.FormattedText = period;
            headerFrame.Content = periodLabel;
            header.Children.Add(headerFrame);
            dutiesCollectionView.Header = header;

            var dutiesEmptyView = new CollectionViewEmptyView();
            dutiesEmptyView.SetBinding(CollectionViewEmptyView.IsEmptyProperty, new Binding("IsEmpty"));
            dutiesEmptyView.NoResultsText = Translate("ThereIsNoInformationToDisplayForThisPeriod");
            dutiesCollectionView.EmptyView = dutiesEmptyView;

            dutiesRefreshView.Content = dutiesCollectionView;
            grid.Children.Add(dutiesRefreshView);

            // Unit preferences
            var unitPreferencesRefreshView = new RefreshView();
            unitPreferencesRefreshView.SetValue(Grid.RowProperty, 2);
            unitPreferencesRefreshView.SetBinding(RefreshView.CommandProperty, new Binding("RefreshCommand"));
            unitPreferencesRefreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding("IsRefreshing"));
            unitPreferencesRefreshView.SetBinding(VisualElement.IsVisibleProperty, new Binding("DisplayUnitPreferences"));

            var unitPreferencesCollectionView = new CollectionView();
            unitPreferencesCollectionView.BackgroundColor = (Color)FindStaticResource("CollectionViewBackgroundColor");
            unitPreferencesCollectionView.ItemTemplate = (DataTemplate)FindStaticResource("UnitPreferenceDataTemplate");
            unitPreferencesCollectionView.SetBinding(ItemsView.ItemsSourceProperty, new Binding("UnitPreferences"));
            unitPreferencesCollectionView.SetBinding(ItemsView.RemainingItemsThresholdProperty, new Binding("RemainingItemsThreshold"));
            unitPreferencesCollectionView.SetBinding(ItemsView.RemainingItemsThresholdReachedCommandProperty, new Binding("RemainingItemsThresholdReachedCommand"));
            unitPreferencesCollectionView.SelectionMode = SelectionMode.None;

            var unitPreferencesEmptyView = new CollectionViewEmptyView();
            unitPreferencesEmptyView.SetBinding(CollectionViewEmptyView.IsEmptyProperty, new Binding("AreUnitPreferencesEmpty"));
            unitPreferencesEmptyView.NoResultsText = Translate("ThereIsNoInformationToDisplay");
            unitPreferencesCollectionView.EmptyView = unitPreferencesEmptyView;

            unitPreferencesRefreshView.Content = unitPreferencesCollectionView;
            grid.Children.Add(unitPreferencesRefreshView);

            var activityIndicator = new ActivityIndicator();
            activityIndicator.SetValue(Grid.RowProperty, 2);
            grid.Children.Add(activityIndicator);

            var offlineMessageView = new OfflineMessageView();
            offlineMessageView.SetValue(Grid.RowProperty, 2);
            grid.Children.Add(offlineMessageView);

            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            RegisterElementName(nameScope, "BankDutiesPage", this);
            RegisterElementName(nameScope, "AvailableBankDutiesTabs", tabs);
            RegisterElementName(nameScope, "AvailableBankDutiesCollectionView", dutiesCollectionView);
            RegisterElementName(nameScope, "UnitPreferencesCollectionView", unitPreferencesCollectionView);

            BankDutiesPage = this;
            AvailableBankDutiesTabs = tabs;
            AvailableBankDutiesCollectionView = dutiesCollectionView;
            UnitPreferencesCollectionView = unitPreferencesCollectionView;

            Content = grid;
        }

        private static void RegisterElementName(INameScope nameScope, string name, Element element)
        {
            // Registering makes the element findable by this name in the page's name scope.
            nameScope.RegisterName(name, element);
            // An existing StyleId is kept; the registered name only fills it when unset.
            if (element.StyleId == null)
            {
                element.StyleId = name;
            }
        }

        /// <summary>
        /// Looks in the page's own resources first, then the application's. A missing key gives
        /// null, so the casts at the call sites yield null for reference types but throw for value
        /// types such as Color.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                // OnPlatform<string> entries, such as font families, are converted to the string
                // for the running platform so callers can cast the result to string.
                return value is OnPlatform<string> font ? (string)font : value;
            }

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value is OnPlatform<string> font ? (string)font : value;
            }

            return null;
        }

        /// <summary>
        /// Translation runs once at build time, with no service provider passed.
        /// </summary>
        private static string Translate(string key)
        {
            var extension = new Utilities.TranslateExtension { Text = key };
            // The text is a plain string taken once, so labels set from it do not change if the
            // language changes later.
            return (string)((IMarkupExtension)extension).ProvideValue(null);
        }
    }
}
