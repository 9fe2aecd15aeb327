/*
 * Builds the followers page's view tree in code: a title row with back and add buttons, and a
 * content row with two tabs, paired search bars and lists. The bound AdminsTabSelected flag shows
 * either the admins pair or the followers pair, never both.
 */
namespace Loop.App.Pages.Pages
{
    using Common;
    using Controls;
    using Effects;
    using Loop.Core.Services;
    using Styling;
    using System;
    using Utilities;
    using ViewModels.Pages;
    using Views.Common;
    using Views.Users;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class PageFollowersPage : BaseContentPage
    {
        #region Fields

        private PageFollowersPage PageFollowersPageContent;
        private CustomTabbedNavigation PageFollowersTabs;
        private SearchBar FollowersSearchControl;
        private SearchBar AdminsSearchControl;

        #endregion

        #region Methods

        /// <summary>
        /// Page resources are registered first, because the later lookups of TabButtonStyle and
        /// PageFollowerDataTemplate must find them.
        /// </summary>
        private void InitializeComponent()
        {
            PageFollowersPageContent = this;
            if (StyleId == null)
            {
                StyleId = "PageFollowersPageContent";
            }

            // Resources.
            var resources = new ResourceDictionary();
            Resources = resources;
            resources.MergedDictionaries.Add(new ElementStyles());

            var tabButtonStyle = new Style(typeof(Button))
            {
                BasedOn = (Style)GetStaticResource("CustomNavigationTabbarButton")
            };
            tabButtonStyle.Setters.Add(new Setter { Property = Button.FontSizeProperty, Value = 13d });
            tabButtonStyle.Setters.Add(new Setter { Property = Button.CornerRadiusProperty, Value = 15 });
            resources.Add("TabButtonStyle", tabButtonStyle);
            resources.Add("PageFollowerDataTemplate", new DataTemplate(LoadFollowerDataTemplate));

            // Layout.
            var layoutGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(50) },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            // Title.
            var titleView = new CustomTitleView
            {
                Title = Translate("PageFollowers")
            };
            Grid.SetRow(titleView, 0);
            titleView.SetValue(CustomTitleView.HasUnderlineProperty, true);

            var backButton = new ImageButton();
            backButton.SetValue(Xamarin.Forms.AutomationProperties.NameProperty, Utilities.AutomationProperties.BackButton);
            backButton.SetBinding(ImageButton.CommandProperty, "BaseNavigateBackCommand");
            backButton.Style = (Style)GetStaticResource("IconBackImageButtonStyle");
            titleView.SetValue(CustomTitleView.LeadingViewProperty, backButton);

            var addButton = new ImageButton();
            addButton.SetBinding(ImageButton.CommandProperty, "AddCommand");
            addButton.SetBinding(VisualElement.IsVisibleProperty, "ShowAddAdminsButton");
            addButton.Margin = new Thickness(0, 0, 10, 0);
            addButton.Source = (ImageSource)GetStaticResource("PlusAddMark");
            addButton.Style = (Style)GetStaticResource("IconBackImageButtonStyle");
            titleView.SetValue(CustomTitleView.TrailingViewProperty, addButton);

            layoutGrid.Children.Add(titleView);

            // Content.
            var contentLayout = new StackLayout();
            Grid.SetRow(contentLayout, 1);

            // Tabs.
            PageFollowersTabs = new CustomTabbedNavigation();
            if (PageFollowersTabs.StyleId == null)
            {
                PageFollowersTabs.StyleId = "PageFollowersTabs";
            }
            PageFollowersTabs.ActiveTabBackgroundColor = (Color)GetStaticResource("MePurpleColor");
            PageFollowersTabs.ActiveTabTextColor = (Color)GetStaticResource("WhiteColor");
            PageFollowersTabs.ButtonStyle = (Style)GetStaticResource("TabButtonStyle");
            PageFollowersTabs.InactiveTabBackgroundColor = (Color)GetStaticResource("DisabledGray");
            PageFollowersTabs.InactiveTabTextColor = (Color)GetStaticResource("DarkerGreyText");
            PageFollowersTabs.SetValue(CustomTabbedNavigation.IsSeparetlyTabsProperty, true);
            PageFollowersTabs.Margin = new Thickness(20, 10, 20, -4);
            PageFollowersTabs.SetValue(CustomTabbedNavigation.NumColsProperty, 2);
            PageFollowersTabs.SetBinding(CustomTabbedNavigation.SelectedItemProperty, "SelectedTab");
            PageFollowersTabs.SetValue(CustomTabbedNavigation.SeparateTabsSizeProperty, GridUnitType.Star);
            PageFollowersTabs.Style = (Style)GetStaticResource("CustomSeparateNavigationTabbar");
            contentLayout.Children.Add(PageFollowersTabs);

            // Followers search.
            var followersSearchFrame = new Frame();
            followersSearchFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("AdminsTabSelected", converter: (IValueConverter)GetStaticResource("InverseBoolConverter")));
            followersSearchFrame.Margin = new Thickness(20, 16);
            followersSearchFrame.Style = (Style)GetStaticResource("SearchBarFrameStyle");

            FollowersSearchControl = new SearchBar();
            if (FollowersSearchControl.StyleId == null)
            {
                FollowersSearchControl.StyleId = "FollowersSearchControl";
            }
            FollowersSearchControl.Placeholder = Translate("FindSomeone");
            FollowersSearchControl.SetBinding(SearchBar.SearchCommandProperty, "SearchItemsCommand");
            FollowersSearchControl.SetBinding(SearchBar.SearchCommandParameterProperty, new Binding("Text", source: FollowersSearchControl));
            FollowersSearchControl.Style = (Style)GetStaticResource("SearchBarStyle");
            FollowersSearchControl.Behaviors.Add(new Loop.Framework.Behaviors.TextChangedBehavior());
            FollowersSearchControl.Effects.Add(new SearchBarBackgroundEffect());
            followersSearchFrame.Content = FollowersSearchControl;
            contentLayout.Children.Add(followersSearchFrame);

            // Admins search.
            var adminsSearchFrame = new Frame();
            adminsSearchFrame.SetBinding(VisualElement.IsVisibleProperty, "AdminsTabSelected");
            adminsSearchFrame.Margin = new Thickness(20, 16);
            adminsSearchFrame.Style = (Style)GetStaticResource("SearchBarFrameStyle");

            AdminsSearchControl = new SearchBar();
            if (AdminsSearchControl.StyleId == null)
            {
                AdminsSearchControl.StyleId = "AdminsSearchControl";
            }
            AdminsSearchControl.Placeholder = Translate("FindSomeone");
            AdminsSearchControl.SetBinding(SearchBar.SearchCommandProperty, "SearchAdminsCommand");
            AdminsSearchControl.SetBinding(SearchBar.SearchCommandParameterProperty, new Binding("Text", source: AdminsSearchControl));
            AdminsSearchControl.Style = (Style)GetStaticResource("SearchBarStyle");
            AdminsSearchControl.Behaviors.Add(new Loop.Framework.Behaviors.TextChangedBehavior());
            AdminsSearchControl.Effects.Add(new SearchBarBackgroundEffect());
            adminsSearchFrame.Content = AdminsSearchControl;
            contentLayout.Children.Add(adminsSearchFrame);

            // Followers list.
            var followersRefreshView = new RefreshView();
            followersRefreshView.SetBinding(RefreshView.CommandProperty, "RefreshCommand");
            followersRefreshView.SetBinding(RefreshView.IsRefreshingProperty, "IsRefreshing");
            followersRefreshView.SetBinding(VisualElement.IsVisibleProperty, new Binding("AdminsTabSelected", converter: (IValueConverter)GetStaticResource("InverseBoolConverter")));

            var followersCollection = new CollectionView
            {
                ItemSizingStrategy = ItemSizingStrategy.MeasureFirstItem
            };
            followersCollection.ItemTemplate = (DataTemplate)GetStaticResource("PageFollowerDataTemplate");
            followersCollection.SetBinding(ItemsView.ItemsSourceProperty, "Followers");
            followersCollection.SetBinding(ItemsView.RemainingItemsThresholdProperty, "RemainingFollowersThreshold");
            followersCollection.SetBinding(ItemsView.RemainingItemsThresholdReachedCommandProperty, "RemainingItemsThresholdReachedCommand");
            followersCollection.VerticalOptions = LayoutOptions.FillAndExpand;

            var followersEmptyView = new SearchableCollectionEmptyView
            {
                NoResultsText = Translate("NoResult")
            };
            followersEmptyView.SetBinding(SearchableCollectionEmptyView.SearchTermProperty, new Binding("Text", source: FollowersSearchControl));
            followersCollection.EmptyView = followersEmptyView;
            followersRefreshView.Content = followersCollection;
            contentLayout.Children.Add(followersRefreshView);

            // Admins list.
            var adminsRefreshView = new RefreshView();
            adminsRefreshView.SetBinding(RefreshView.CommandProperty, "RefreshCommand");
            adminsRefreshView.SetBinding(RefreshView.IsRefreshingProperty, "IsRefreshing");
            adminsRefreshView.SetBinding(VisualElement.IsVisibleProperty, "AdminsTabSelected");

            var adminsCollection = new CollectionView
            {
                ItemSizingStrategy = ItemSizingStrategy.MeasureFirstItem
            };
            adminsCollection.ItemTemplate = (DataTemplate)GetStaticResource("PageFollowerDataTemplate");
            adminsCollection.SetBinding(ItemsView.ItemsSourceProperty, "Admins");
            adminsCollection.VerticalOptions = LayoutOptions.FillAndExpand;

            var adminsEmptyView = new SearchableCollectionEmptyView
            {
                NoResultsText = Translate("NoResult")
            };
            adminsEmptyView.SetBinding(SearchableCollectionEmptyView.SearchTermProperty, new Binding("Text", source: AdminsSearchControl));
            adminsCollection.EmptyView = adminsEmptyView;
            adminsRefreshView.Content = adminsCollection;
            contentLayout.Children.Add(adminsRefreshView);

            layoutGrid.Children.Add(contentLayout);

            var activityIndicator = new ActivityIndicator();
            Grid.SetRow(activityIndicator, 1);
            layoutGrid.Children.Add(activityIndicator);

            var offlineMessageView = new OfflineMessageView();
            Grid.SetRow(offlineMessageView, 1);
            layoutGrid.Children.Add(offlineMessageView);

            Content = layoutGrid;
        }

        private object GetStaticResource(string key)
        {
            // Looks in the page's own dictionary first, then falls back to the application-wide
            // resources.
            return Resources.TryGetValue(key, out var value) ? value : Application.Current.Resources[key];
        }

        private static string Translate(string key)
        {
            // Runs the markup extension directly, with no service provider, to get the translated
            // string outside XAML.
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
        }

        #endregion
    }
}
