using System.Runtime.CompilerServices;
using Loop.App.ViewModels.Newsfeed;
using Loop.Core.Application.Utilities;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Timeline;
using Loop.Core.Social.Timeline.Models;
using Loop.Framework.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Timeline
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimelinePostView : ContentView
    {
        public TimelinePostView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Only a post with no preview yet starts a load, so rebinding a post whose preview is
            // already set does not fetch it again.
            if (BindingContext is TimelinePostModel timelinePostModel && timelinePostModel.LinkPreview == null)
            {
                // The load is not awaited, so binding goes on at once and the preview appears
                // whenever it is ready. A null BindingContext or any other model type fails the
                // pattern and starts nothing.
                BaseTimelineViewModel.SetLinkPreviewForPost(timelinePostModel).SafeFireAndForget();
            }
        }

        public IAsyncCommand<IFeedPost> HeaderTappedCommand
        {
            // The getter casts, so a value bound here must be an IAsyncCommand<IFeedPost> or null;
            // any other type throws InvalidCastException when read.
            get => (IAsyncCommand<IFeedPost>)GetValue(HeaderTappedCommandProperty);
            set => SetValue(HeaderTappedCommandProperty, value);
        }

        public IAsyncCommand<IFeedPost> AvatarPressedCommand
        {
            get => (IAsyncCommand<IFeedPost>)GetValue(AvatarPressedCommandProperty);
            set => SetValue(AvatarPressedCommandProperty, value);
        }

        public IAsyncCommand<IFeedPost> TimelinePressedCommand
        {
            get => (IAsyncCommand<IFeedPost>)GetValue(TimelinePressedCommandProperty);
            set => SetValue(TimelinePressedCommandProperty, value);
        }

        public IAsyncCommand<IFeedPost> RightIconPressedCommand
        {
            get => (IAsyncCommand<IFeedPost>)GetValue(RightIconPressedCommandProperty);
            set => SetValue(RightIconPressedCommandProperty, value);
        }

        public IAsyncCommand<IFeedPost> ReadMoreCommand
        {
            get => (IAsyncCommand<IFeedPost>)GetValue(ReadMoreCommandProperty);
            set => SetValue(ReadMoreCommandProperty, value);
        }

        /// <summary>
        /// Image taps pass a FeedImageSelectInfo rather than the post itself.
        /// </summary>
        public IAsyncCommand<FeedImageSelectInfo> ShowImagesCommand
        {
            get => (IAsyncCommand<FeedImageSelectInfo>)GetValue(ShowImagesCommandProperty);
            set => SetValue(ShowImagesCommandProperty, value);
        }

        public IAsyncCommand<IFeedPost> LikeCommand
        {
            get => (IAsyncCommand<IFeedPost>)GetValue(LikeCommandProperty);
            set => SetValue(LikeCommandProperty, value);
        }

        public IAsyncCommand<IFeedPost> CommentCommand
        {
            get => (IAsyncCommand<IFeedPost>)GetValue(CommentCommandProperty);
            set => SetValue(CommentCommandProperty, value);
        }

        public IAsyncCommand<IFeedPost> ShowCommentsCommand
        {
            get => (IAsyncCommand<IFeedPost>)GetValue(ShowCommentsCommandProperty);
            set => SetValue(ShowCommentsCommandProperty, value);
        }

        public IAsyncCommand<IFeedPost> ShowLikesCommand
        {
            get => (IAsyncCommand<IFeedPost>)GetValue(ShowLikesCommandProperty);
            set => SetValue(ShowLikesCommandProperty, value);
        }

        /// <summary>
        /// Link taps pass the link as a string rather than the post.
        /// </summary>
        public IAsyncCommand<string> HyperlinkPressedCommand
        {
            get => (IAsyncCommand<string>)GetValue(HyperlinkPressedCommandProperty);
            set => SetValue(HyperlinkPressedCommandProperty, value);
        }
    }
}
