using Loop.App.ViewModels.Home;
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
        /// Null when the BindingContext is not a TimelineViewModel, so callers must handle a
        /// missing view model.
        /// </summary>
        private TimelineViewModel? ViewModel => BindingContext as TimelineViewModel;

        public TimelineView() =>
            InitializeComponent();

        /// <summary>
        /// Each read of this property builds a new DataTemplate, and each post gets a fresh
        /// TimelinePostView.
        /// </summary>
        private DataTemplate PostTemplate => new DataTemplate(() =>
        {
            var postView = new TimelinePostView();
            // The bindings use this view as their source rather than the post's own
            // BindingContext. The post's context is a single timeline item, but the commands live
            // on the timeline's view model.
            postView.SetBinding(TimelinePostView.AvatarPressedCommandProperty, new Binding("BindingContext.ShowAuthorProfileCommand", source: this));
            postView.SetBinding(TimelinePostView.CommentCommandProperty, new Binding("BindingContext.CommentCommand", source: this));
            postView.SetBinding(TimelinePostView.HyperlinkPressedCommandProperty, new Binding("BindingContext.HyperlinkPressedCommand", source: this));
            postView.SetBinding(TimelinePostView.LikeCommandProperty, new Binding("BindingContext.LikePostCommand", source: this));
            // Binding by path means a rename on the view model only fails silently at runtime.
            postView.SetBinding(TimelinePostView.TimelinePressedCommandProperty, new Binding("BindingContext.ShowTimelineOwnerProfileCommand", source: this));
            postView.SetBinding(TimelinePostView.ReadMoreCommandProperty, new Binding("BindingContext.ReadMoreCommand", source: this));
            postView.SetBinding(TimelinePostView.RightIconPressedCommandProperty, new Binding("BindingContext.ShowPostOptionsCommand", source: this));
            postView.SetBinding(TimelinePostView.ShowCommentsCommandProperty, new Binding("BindingContext.ShowPostCommentsCommand", source: this));
            postView.SetBinding(TimelinePostView.ShowImagesCommandProperty, new Binding("BindingContext.ShowImagesCommand", source: this));
            postView.SetBinding(TimelinePostView.ShowLikesCommandProperty, new Binding("BindingContext.ShowPostLikesCommand", source: this));
            return postView;
        });
    }
}
