/*
 * Builds a group's member page in code: a title bar with back and add buttons, two tabs, and a
 * search bar with a refreshable, paged list for members and another for admins. Both lists share
 * one row template. The AdminsTabSelected binding shows one search-and-list pair and hides the
 * other. Commands and collections bind by name to the page's binding context.
 */
using Loop.App.Controls;
using Loop.App.Effects;
using Loop.App.Styling;
using System.Collections.Generic;
using Loop.App.Views.Common;
using Loop.App.Views.Users;
using Loop.Framework.Behaviors;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Loop.App.Pages.Groups
{
    public partial class GroupMembersPage : BaseContentPage
    {
        private GroupMembersPage Self;
        /// <summary>
        /// Set in InitializeComponent to the same object registered under this name in the page's
        /// name scope.
        /// </summary>
        private CustomTabbedNavigation GroupMembersTabs;
        private SearchBar MembersSearchControl;
        private SearchBar AdminsSearchControl;

        public GroupMembersPage()
        {
            // Must run first, because GroupMembersTabs stays null until it is created here.
            InitializeComponent();

            // The tabs are listed in order: the members first, then the admins.
            GroupMembersTabs.TabList = new List<string> { Translate("Members"), Translate("Admins") };
        }

        /// <summary>
        /// Resources are assigned to the page before any lookup, so page-level keys like
        /// TabButtonStyle resolve.
        /// </summary>
        private void InitializeComponent()
        {
            var membersTabs = new CustomTabbedNavigation();
            var membersSearchBar = new SearchBar();
            var adminsSearchBar = new SearchBar();

            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("Self", this);
            if (StyleId == null)
            {
                StyleId = "Self";
            }
            nameScope.RegisterName("GroupMembersTabs", membersTabs);
            if (membersTabs.StyleId == null)
            {
                membersTabs.StyleId = "GroupMembersTabs";
            }
            nameScope.RegisterName("MembersSearchControl", membersSearchBar);
            if (membersSearchBar.StyleId == null)
            {
                membersSearchBar.StyleId = "MembersSearchControl";
            }
            nameScope.RegisterName("AdminsSearchControl", adminsSearchBar);
            if (adminsSearchBar.StyleId == null)
            {
                adminsSearchBar.StyleId = "AdminsSearchControl";
            }
            Self = this;
            GroupMembersTabs = membersTabs;
            MembersSearchControl = membersSearchBar;
            AdminsSearchControl = adminsSearchBar;

            // Page resources
            var resources = new ResourceDictionary();
            Resources = resources;
            resources.MergedDictionaries.Add(new ElementStyles());

            var tabButtonStyle = new Style(typeof(Button))
            {
                BasedOn = (Style)FindStaticResource("CustomNavigationTabbarButton")
            };
            tabButtonStyle.Setters.Add(new Setter
            {
                Property = Button.FontSizeProperty,
                Value = new FontSizeConverter().ConvertFromInvariantString("13")
            });
            tabButtonStyle.Setters.Add(new Setter { Property = Button.CornerRadiusProperty, Value = 15 });
            resources.Add("TabButtonStyle", tabButtonStyle);

            var memberTemplateLoader = new GroupMemberTemplate { root = this };
            var groupMemberTemplate = new DataTemplate(memberTemplateLoader.LoadDataTemplate);
            memberTemplateLoader.parentValues = new object[] { groupMemberTemplate, resources, this };
            resources.Add("GroupMemberDataTemplate", groupMemberTemplate);
            Resources = resources;

            var content = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(50) },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            // Title bar
            var titleView = new CustomTitleView();
            titleView.SetValue(Grid.RowProperty, 0);
            titleView.SetValue(CustomTitleView.HasUnderlineProperty, true);
            titleView.Title = Translate("Members");

            var navigateBack = new ImageButton();
            navigateBack.SetValue(Xamarin.Forms.AutomationProperties.NameProperty, Utilities.AutomationProperties.BackButton);
            navigateBack.SetBinding(ImageButton.CommandProperty, "BaseNavigateBackCommand");
            navigateBack.Style = (Style)FindStaticResource("IconBackImageButtonStyle");
            titleView.SetValue(CustomTitleView.LeadingViewProperty, navigateBack);

            var plusAddMark = new ImageButton();
            plusAddMark.SetBinding(ImageButton.CommandProperty, "AddCommand");
            plusAddMark.SetBinding(VisualElement.IsVisibleProperty, "IsModerator");
            plusAddMark.Source = (ImageSource)FindStaticResource("PlusAddMark");
            plusAddMark.Style = (Style)FindStaticResource("IconImageButtonStyle");
            titleView.SetValue(CustomTitleView.TrailingViewProperty, plusAddMark);
            content.Children.Add(titleView);

            var mainLayout = new StackLayout();
            mainLayout.SetValue(Grid.RowProperty, 1);
            mainLayout.SetValue(StackLayout.SpacingProperty, 5d);

            // Tabs
            membersTabs.ActiveTabBackgroundColor = (Color)FindStaticResource("MePurpleColor");
            membersTabs.ActiveTabTextColor = (Color)FindStaticResource("WhiteColor");
            membersTabs.ButtonStyle = (Style)FindStaticResource("TabButtonStyle");
            membersTabs.InactiveTabBackgroundColor = (Color)FindStaticResource("DisabledGray");
            membersTabs.InactiveTabTextColor = (Color)FindStaticResource("DarkerGreyText");
            membersTabs.SetValue(CustomTabbedNavigation.IsSeparetlyTabsProperty, true);
            membersTabs.SetBinding(VisualElement.IsVisibleProperty, "IsModerator");
            membersTabs.SetValue(View.MarginProperty, new Thickness(20d, 10d, 20d, -4d));
            membersTabs.SetValue(CustomTabbedNavigation.NumColsProperty, 2);
            membersTabs.SetBinding(CustomTabbedNavigation.SelectedItemProperty, "SelectedTab");
            membersTabs.SetValue(CustomTabbedNavigation.SeparateTabsSizeProperty, GridUnitType.Star);
            membersTabs.Style = (Style)FindStaticResource("CustomSeparateNavigationTabbar");
            mainLayout.Children.Add(membersTabs);

            // Members search
            var membersSearchFrame = new Frame();
            membersSearchFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("AdminsTabSelected", converter: (IValueConverter)FindStaticResource("InverseBoolConverter")));
            membersSearchFrame.SetValue(View.MarginProperty, new Thickness(20d, 16d));
            membersSearchFrame.Style = (Style)FindStaticResource("SearchBarFrameStyle");
            membersSearchBar.Placeholder = Translate("FindSomeone");
            membersSearchBar.SetBinding(SearchBar.SearchCommandProperty, "SearchItemsCommand");
            membersSearchBar.SetBinding(SearchBar.SearchCommandParameterProperty, new Binding("Text", source: membersSearchBar));
            membersSearchBar.Style = (Style)FindStaticResource("SearchBarStyle");
            membersSearchBar.Behaviors.Add(new TextChangedBehavior());
            membersSearchBar.Effects.Add(new SearchBarBackgroundEffect());
            membersSearchFrame.SetValue(ContentView.ContentProperty, membersSearchBar);
            mainLayout.Children.Add(membersSearchFrame);

            // Admins search
            var adminsSearchFrame = new Frame();
            adminsSearchFrame.SetBinding(VisualElement.IsVisibleProperty, "AdminsTabSelected");
            adminsSearchFrame.SetValue(View.MarginProperty, new Thickness(20d, 16d));
            adminsSearchFrame.Style = (Style)FindStaticResource("SearchBarFrameStyle");
            adminsSearchBar.Placeholder = Translate("FindSomeone");
            adminsSearchBar.SetBinding(SearchBar.SearchCommandProperty, "SearchAdminsCommand");
            adminsSearchBar.SetBinding(SearchBar.SearchCommandParameterProperty, new Binding("Text", source: adminsSearchBar));
            adminsSearchBar.Style = (Style)FindStaticResource("SearchBarStyle");
            adminsSearchBar.Behaviors.Add(new TextChangedBehavior());
            adminsSearchBar.Effects.Add(new SearchBarBackgroundEffect());
            adminsSearchFrame.SetValue(ContentView.ContentProperty, adminsSearchBar);
            mainLayout.Children.Add(adminsSearchFrame);

            // Members list
            var membersRefresh = new RefreshView();
            membersRefresh.SetBinding(RefreshView.CommandProperty, "RefreshCommand");
            membersRefresh.SetBinding(RefreshView.IsRefreshingProperty, "IsRefreshing");
            membersRefresh.SetBinding(VisualElement.IsVisibleProperty, new Binding("AdminsTabSelected", converter: (IValueConverter)FindStaticResource("InverseBoolConverter")));

            var memberList = new CollectionView();
            memberList.SetValue(StructuredItemsView.ItemSizingStrategyProperty, ItemSizingStrategy.MeasureFirstItem);
            memberList.ItemTemplate = (DataTemplate)FindStaticResource("GroupMemberDataTemplate");
            memberList.SetBinding(ItemsView.ItemsSourceProperty, "GroupMembers");
            memberList.SetBinding(ItemsView.RemainingItemsThresholdProperty, "RemainingMembersThreshold");
            memberList.SetBinding(ItemsView.RemainingItemsThresholdReachedCommandProperty, "RemainingItemsThresholdReachedCommand");
            memberList.SetValue(View.VerticalOptionsProperty, LayoutOptions.FillAndExpand);
            var memberSeparator = new ListSeparatorLineView();
            memberSeparator.SetValue(View.MarginProperty, new Thickness(75d, 0d, 0d, 0d));
            var memberHeader = new StackLayout();
            memberHeader.Children.Add(memberSeparator);
            memberList.SetValue(StructuredItemsView.HeaderProperty, memberHeader);
            var membersEmptyView = new SearchableCollectionEmptyView();
            membersEmptyView.NoResultsText = Translate("NoResult");
            membersEmptyView.SetBinding(SearchableCollectionEmptyView.SearchTermProperty, new Binding("Text", source: membersSearchBar));
            memberList.SetValue(ItemsView.EmptyViewProperty, membersEmptyView);
            membersRefresh.SetValue(ContentView.ContentProperty, memberList);
            mainLayout.Children.Add(membersRefresh);

            // Admins list
            var adminRefresh = new RefreshView();
            adminRefresh.SetBinding(RefreshView.CommandProperty, "RefreshCommand");
            adminRefresh.SetBinding(RefreshView.IsRefreshingProperty, "IsRefreshing");
            adminRefresh.SetBinding(VisualElement.IsVisibleProperty, "AdminsTabSelected");

            var adminList = new CollectionView();
            adminList.SetValue(StructuredItemsView.ItemSizingStrategyProperty, ItemSizingStrategy.MeasureFirstItem);
            adminList.ItemTemplate = (DataTemplate)FindStaticResource("GroupMemberDataTemplate");
            adminList.SetBinding(ItemsView.ItemsSourceProperty, "GroupAdmins");
            adminList.SetBinding(ItemsView.RemainingItemsThresholdProperty, "RemainingAdminsThreshold");
            adminList.SetBinding(ItemsView.RemainingItemsThresholdReachedCommandProperty, "RemainingItemsThresholdReachedCommand");
            adminList.SetValue(View.VerticalOptionsProperty, LayoutOptions.FillAndExpand);
            var adminSeparator = new ListSeparatorLineView();
            adminSeparator.SetValue(View.MarginProperty, new Thickness(75d, 0d, 0d, 0d));
            var adminHeader = new StackLayout();
            adminHeader.Children.Add(adminSeparator);
            adminList.SetValue(StructuredItemsView.HeaderProperty, adminHeader);
            var adminsEmptyView = new SearchableCollectionEmptyView();
            adminsEmptyView.SetBinding(SearchableCollectionEmptyView.SearchTermProperty, new Binding("Text", source: adminsSearchBar));
            adminList.SetValue(ItemsView.EmptyViewProperty, adminsEmptyView);
            adminRefresh.SetValue(ContentView.ContentProperty, adminList);
            mainLayout.Children.Add(adminRefresh);

            content.Children.Add(mainLayout);

            var loading = new ActivityIndicator();
            loading.SetValue(Grid.RowProperty, 1);
            content.Children.Add(loading);

            var offlineMessage = new OfflineMessageView();
            offlineMessage.SetValue(Grid.RowProperty, 1);
            content.Children.Add(offlineMessage);

            SetValue(ContentPage.ContentProperty, content);
        }

        /// <summary>
        /// Page resources win over application resources. A missing key returns null, which leaves
        /// a Style null but makes the Color casts in InitializeComponent throw.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            // Reached only when the page has no resource dictionary or that dictionary lacks the
            // key.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }
            return null;
        }

        /// <summary>
        /// Builds a member's row for the members' and admins' lists; a tap hands the member to the
        /// view model's select command.
        /// </summary>
        private sealed class GroupMemberTemplate
        {
            internal GroupMembersPage root;
            internal object[] parentValues;

            /// <summary>
            /// Runs each time a list creates a row, so each row gets its own views and tap
            /// recognizer.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var tap = new TapGestureRecognizer();
                // The source is the page, so the command comes from the page's binding context,
                // not from the row's item.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SelectMemberCommand", source: root));
                // "." passes the row's own item as the command parameter.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                var row = new StackLayout
                {
                    Children = { new AdminSummaryView(), new ListSeparatorLineView { Margin = new Thickness(75, 0, 0, 0) } }
                };
                row.GestureRecognizers.Add(tap);
                return row;
            }
        }

        private static string Translate(string key)
        {
            // ProvideValue gets a null service provider.
            return (string)((Xamarin.Forms.Xaml.IMarkupExtension)new Utilities.TranslateExtension { Text = key }).ProvideValue(null);
        }
    }
}
