/*
 * Builds the group newsfeed page's view tree in code and binds each control to view-model
 * properties and commands by name. InitializeComponent registers two converters, stacks three
 * mode-specific headers in one grid cell, and places a pull-to-refresh post list underneath.
 * CreateHeader builds each header, and CreateGroupInfo builds the group panel that heads the post
 * list. CreateGroupInfo reads the MembersConverter field, so it depends on that field being
 * assigned first.
 */
using Loop.App.Pages.Connections;
using Loop.App.ViewModels.Groups;
using Loop.Framework.Core.Common;
using FFImageLoading.Forms;
using Loop.Core.Social.Timeline.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Groups
{
    public partial class GroupNewsfeedPage : BaseContentPage
    {
        private bool _tabbluredToggle;
        /// <summary>
        /// Each converter is kept in a field and also added to Resources under the field's own
        /// name.
        /// </summary>
        private Loop.App.Converters.ViewModeToBoolConverter ViewModeToBoolConverter;
        private Loop.App.Converters.TimelinePluralMembersConverter MembersConverter;

        /// <summary>
        /// MembersConverter is assigned before CreateGroupInfo runs, because that method passes the
        /// field as a converter. The root grid puts the headers in an auto-sized row and the
        /// refresh view in the star row below. The empty label and the 1-unit shadow share one cell
        /// with the post list and overlay it.
        /// </summary>
        private void InitializeComponent()
        {
            MembersConverter = new Loop.App.Converters.TimelinePluralMembersConverter();
            ViewModeToBoolConverter = new Loop.App.Converters.ViewModeToBoolConverter();
            Resources = new ResourceDictionary
            {
                { nameof(MembersConverter), MembersConverter },
                { nameof(ViewModeToBoolConverter), ViewModeToBoolConverter }
            };

            var memberHeader = CreateHeader(nameof(GroupNewsfeedViewModel.IsMemberMode), true);
            var moderatorHeader = CreateHeader(nameof(GroupNewsfeedViewModel.IsModeratorMode), false);
            var nonMemberHeader = CreateHeader(nameof(GroupNewsfeedViewModel.IsNonMemberMode), false);

            var headers = new Grid
            {
                Children = { memberHeader, moderatorHeader, nonMemberHeader }
            };

            var refreshView = new RefreshView();
            refreshView.SetBinding(RefreshView.CommandProperty, nameof(GroupNewsfeedViewModel.RefreshCommand));
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, nameof(GroupNewsfeedViewModel.IsRefreshing));

            var emptyLabel = new Label
            {
                Text = "No posts yet",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            emptyLabel.SetBinding(IsVisibleProperty, nameof(GroupNewsfeedViewModel.IsEmpty));

            var scrollShadow = new BoxView
            {
                HeightRequest = 1,
                Color = Color.LightGray,
                VerticalOptions = LayoutOptions.Start
            };
            scrollShadow.SetBinding(IsVisibleProperty, nameof(GroupNewsfeedViewModel.IsScrolling));

            var postsView = new CollectionView
            {
                Header = CreateGroupInfo(),
                ItemTemplate = CreateTimelinePostTemplate()
            };
            postsView.SetBinding(ItemsView.ItemsSourceProperty, nameof(GroupNewsfeedViewModel.TimelinePosts));
            postsView.SetBinding(ItemsView.RemainingItemsThresholdProperty, nameof(GroupNewsfeedViewModel.RemainingItemsThreshold));
            postsView.SetBinding(ItemsView.RemainingItemsThresholdReachedCommandProperty, nameof(GroupNewsfeedViewModel.RemainingItemsThresholdReachedCommand));

            refreshView.Content = new Grid
            {
                Children = { postsView, emptyLabel, scrollShadow }
            };

            var root = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                },
                Children = { headers, refreshView }
            };
            Grid.SetRow(headers, 0);
            Grid.SetRow(refreshView, 1);

            Content = root;
        }

        /// <summary>
        /// The three headers share a single grid cell, so which one appears depends on which mode
        /// flag is true. For example, CreateHeader with IsModeratorMode and false yields only Back
        /// and the bound title.
        /// </summary>
        private View CreateHeader(string modeProperty, bool withActions)
        {
            var backButton = new Button { Text = "Back" };
            backButton.SetBinding(Button.CommandProperty, nameof(GroupNewsfeedViewModel.BaseNavigateBackCommand));

            var titleLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            titleLabel.SetBinding(Label.TextProperty, nameof(GroupNewsfeedViewModel.Title));

            var header = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { backButton, titleLabel }
            };

            // Search and More are appended after the title, whose FillAndExpand pushes them to the
            // far end of the row.
            if (withActions)
            {
                var searchButton = new Button { Text = "Search" };
                searchButton.SetBinding(Button.CommandProperty, nameof(GroupNewsfeedViewModel.OpenSearchScreenCommand));

                var moreButton = new Button { Text = "More" };
                moreButton.SetBinding(Button.CommandProperty, nameof(GroupNewsfeedViewModel.ShowMoreOptionsCommand));

                header.Children.Add(searchButton);
                header.Children.Add(moreButton);
            }

            header.SetBinding(IsVisibleProperty, modeProperty);
            return header;
        }

        /// <summary>
        /// Used as the CollectionView header, so this panel scrolls away together with the posts.
        /// </summary>
        private View CreateGroupInfo()
        {
            var groupImage = new CachedImage
            {
                HeightRequest = 200,
                Aspect = Aspect.AspectFill
            };
            groupImage.SetBinding(CachedImage.SourceProperty, nameof(GroupNewsfeedViewModel.GroupImageUrl));

            var groupNameLabel = new Label { FontAttributes = FontAttributes.Bold };
            groupNameLabel.SetBinding(Label.TextProperty, nameof(GroupNewsfeedViewModel.GroupName));
            // A long press on the group name runs TextLongPressCommand with the current GroupName
            // as its parameter.
            groupNameLabel.SetBinding(Xamarin.CommunityToolkit.Effects.TouchEffect.LongPressCommandProperty, nameof(GroupNewsfeedViewModel.TextLongPressCommand));
            groupNameLabel.SetBinding(Xamarin.CommunityToolkit.Effects.TouchEffect.LongPressCommandParameterProperty, nameof(GroupNewsfeedViewModel.GroupName));

            var adminLabel = new Label { Text = "Admin" };
            adminLabel.SetBinding(IsVisibleProperty, nameof(GroupNewsfeedViewModel.IsAdmin));

            var privateLabel = new Label { Text = "Private group" };
            privateLabel.SetBinding(IsVisibleProperty, nameof(GroupNewsfeedViewModel.IsPrivate));

            var publicLabel = new Label { Text = "Public group" };
            // The inverted binding to the same flag means the private and public labels show
            // opposite states of IsPrivate.
            publicLabel.SetBinding(IsVisibleProperty, nameof(GroupNewsfeedViewModel.IsPrivate), converter: new Xamarin.CommunityToolkit.Converters.InvertedBoolConverter());

            var membersLabel = new Label();
            membersLabel.SetBinding(Label.TextProperty, nameof(GroupNewsfeedViewModel.Members), converter: MembersConverter);

            var infoButton = new Button { Text = "Info" };
            infoButton.SetBinding(Button.CommandProperty, nameof(GroupNewsfeedViewModel.ShowInformationPopupCommand));

            var joinButton = new Button { Text = "Join" };
            // The Join button appears only when IsAutomated is false and the surrounding panel's
            // IsSuggestion is true.
            joinButton.SetBinding(IsVisibleProperty, nameof(GroupNewsfeedViewModel.IsAutomated), converter: new Xamarin.CommunityToolkit.Converters.InvertedBoolConverter());
            joinButton.SetBinding(Button.CommandProperty, nameof(GroupNewsfeedViewModel.JoinToGroupCommand));

            var suggestionPanel = new StackLayout { Children = { joinButton } };
            suggestionPanel.SetBinding(IsVisibleProperty, nameof(GroupNewsfeedViewModel.IsSuggestion));

            var descriptionLabel = new Label();
            // The description label stays hidden when Description is null or empty.
            descriptionLabel.SetBinding(IsVisibleProperty, nameof(GroupNewsfeedViewModel.Description), converter: new Xamarin.CommunityToolkit.Converters.IsNotNullOrEmptyConverter());
            descriptionLabel.SetBinding(Label.TextProperty, nameof(GroupNewsfeedViewModel.Description));

            var groupInfo = new StackLayout
            {
                Children =
                {
                    groupImage,
                    groupNameLabel,
                    adminLabel,
                    new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        Children = { privateLabel, publicLabel, membersLabel, infoButton }
                    },
                    suggestionPanel,
                    descriptionLabel
                }
            };
            // The whole panel, image included, stays hidden until IsGroupInfoLoaded becomes true.
            groupInfo.SetBinding(IsVisibleProperty, nameof(GroupNewsfeedViewModel.IsGroupInfoLoaded));
            return groupInfo;
        }
    }
}
