/*
 * Wires the timeline's item templates in code so that each post, poll and duty card created from
 * them sends its taps and gestures to commands on the view's TimelineViewModel. The constructor
 * loads the XAML, then fills the template selector declared in its resources with a post template
 * and a poll template, and gives the roster layout a duty-card template. Search calls are passed
 * straight to the view model.
 */
using FFImageLoading.Svg.Forms;
using Loop.App.ViewModels.Home;
using Loop.App.Views.Roster.Duties.PersonalRoster;
using Loop.App.Views.Timeline;
using Loop.Core.Social.Timeline.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.HomeMenu.Timeline
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimelineView : ContentView
    {
        /// <summary>
        /// Null while the binding context is unset or of another type, which is why callers use
        /// null-conditional access.
        /// </summary>
        private TimelineViewModel? ViewModel => BindingContext as TimelineViewModel;

        /// <summary>
        /// Layout and bindings live in TimelineView.xaml; TimelineViewModel supplies them. Posts
        /// and polls are built by the templates below, whose commands come from this view's
        /// binding context, and the upcoming duties by the small duty card.
        /// </summary>
        public TimelineView()
        {
            // Must run first, because the selector resource and RosterItemsLayout exist only once
            // the XAML is loaded.
            InitializeComponent();
            // The resource indexer throws if the key is missing, and the cast throws if the stored
            // value is of another type.
            var selector = (TimelinePostDataTemplateSelector)Resources["TimelinePostDataTemplateSelector"];
            selector.TimelinePostDataTemplate = PostTemplate;
            selector.TimelinePollPostDataTemplate = CreateTimelinePollPostTemplate();
            BindableLayout.SetItemTemplate(RosterItemsLayout, SmallDutyCardTemplate);
        }

        /// <summary>
        /// Filters the timeline's posts by their text. With no view model, the search does nothing.
        /// </summary>
        public void Search(string query)
        {
            ViewModel?.Search(query);
        }

        /// <summary>
        /// A getter that builds a new template on each read. Each binding uses this view as its
        /// source with a path through BindingContext, so the item view reaches the page's view
        /// model rather than the post it shows. Because the path starts at BindingContext, the
        /// commands follow along when the view model is replaced.
        /// </summary>
        private DataTemplate PostTemplate => new DataTemplate(() =>
        {
            var postView = new TimelinePostView();
            postView.SetBinding(TimelinePostView.AvatarPressedCommandProperty, new Binding("BindingContext.ShowAuthorProfileCommand", source: this));
            postView.SetBinding(TimelinePostView.CommentCommandProperty, new Binding("BindingContext.CommentCommand", source: this));
            postView.SetBinding(TimelinePostView.HyperlinkPressedCommandProperty, new Binding("BindingContext.HyperlinkPressedCommand", source: this));
            postView.SetBinding(TimelinePostView.LikeCommandProperty, new Binding("BindingContext.LikePostCommand", source: this));
            postView.SetBinding(TimelinePostView.TimelinePressedCommandProperty, new Binding("BindingContext.ShowTimelineOwnerProfileCommand", source: this));
            postView.SetBinding(TimelinePostView.ReadMoreCommandProperty, new Binding("BindingContext.ReadMoreCommand", source: this));
            postView.SetBinding(TimelinePostView.RightIconPressedCommandProperty, new Binding("BindingContext.ShowPostOptionsCommand", source: this));
            postView.SetBinding(TimelinePostView.ShowCommentsCommandProperty, new Binding("BindingContext.ShowPostCommentsCommand", source: this));
            postView.SetBinding(TimelinePostView.ShowImagesCommandProperty, new Binding("BindingContext.ShowImagesCommand", source: this));
            postView.SetBinding(TimelinePostView.ShowLikesCommandProperty, new Binding("BindingContext.ShowPostLikesCommand", source: this));
            return postView;
        });

        private DataTemplate CreateTimelinePollPostTemplate()
        {
            // Being a method, this builds a fresh template on each call, and the constructor calls
            // it once.
            return new DataTemplate(() =>
            {
                var pollPostView = new TimelinePollPostView();
                pollPostView.SetBinding(TimelinePollPostView.TimelinePressedCommandProperty,
                    new Binding("BindingContext.ShowTimelineOwnerProfileCommand", source: Self));
                pollPostView.SetBinding(TimelinePollPostView.PollVoteCommandProperty,
                    new Binding("BindingContext.PollVoteCommand", source: Self));
                pollPostView.SetBinding(TimelinePollPostView.PollSwitchVoteCommandProperty,
                    new Binding("BindingContext.PollSwitchVoteCommand", source: Self));
                pollPostView.SetBinding(TimelinePollPostView.HyperlinkPressedCommandProperty,
                    new Binding("BindingContext.HyperlinkPressedCommand", source: Self));
                pollPostView.SetBinding(TimelinePollPostView.TextLongPressCommandProperty,
                    new Binding("BindingContext.TextLongPressCommand", source: Self));
                return pollPostView;
            });
        }

        private DataTemplate CreateTodaysDutiesSkeletonTemplate()
        {
            return new DataTemplate(() =>
            {
                return new StackLayout()
                {
                    Children =
                    {
                        new SvgCachedImage()
                        {
                            Source = "todays_duties_skeleton.svg",
                        },
                    },
                    HeightRequest = 137,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
            });
        }

        /// <summary>
        /// FindColorResource runs inside the factory, so the colour is looked up again for each
        /// card created, not once when the template is built.
        /// </summary>
        private DataTemplate SmallDutyCardTemplate => new DataTemplate(() => new SmallDutyCardView
        {
            BackgroundColor = FindColorResource("WhiteColor")
        });

        /// <summary>
        /// Looks up a colour by key, preferring this view's resources over the application's. A
        /// missing key or a value that is not a Color falls through to the next source and finally
        /// to Color.Default. For example, if only the application defines WhiteColor, the
        /// application's colour is returned.
        /// </summary>
        private Color FindColorResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var localValue) && localValue is Color localColor)
                return localColor;

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue) && appValue is Color appColor)
                return appColor;

            return Color.Default;
        }
    }
}
