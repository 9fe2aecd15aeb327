/*
 * Builds the item template for the group newsfeed's post list, creating one post view per item and
 * wiring each of its command properties to commands on this page's binding context, so every
 * post's taps route to the same page-level commands.
 */
using Loop.App.ViewModels.Groups;
using Loop.App.Views.Timeline;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using DeviceInfo = Xamarin.Essentials.DeviceInfo;

namespace Loop.App.Pages.Groups
{
    public partial class GroupNewsfeedPage : BaseContentPage
    {
        private DataTemplate CreateTimelinePostTemplate()
        {
            // The factory runs each time the list needs a new item view, so every post view gets
            // its own bindings.
            return new DataTemplate(() =>
            {
                var postView = new TimelinePostView();
                // Setting source to the page makes the path resolve against the page's
                // BindingContext rather than the post item, and the bindings follow if that
                // context is replaced.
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
                // The post view's own BindingContext is left unset here for the list to assign.
                return postView;
            });
        }
    }
}
