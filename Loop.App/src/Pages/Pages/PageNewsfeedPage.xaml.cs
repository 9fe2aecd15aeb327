/*
 * Shows a newsfeed page whose list of posts is drawn by a template built in code rather than in
 * XAML. The constructor loads the XAML and then gives the list that template. Each post view it
 * builds routes every user action on a post to commands on the page's own BindingContext, so one
 * set of commands serves all posts.
 */
using Loop.App.ViewModels;
using Loop.App.ViewModels.Pages;
using Loop.App.Views.Common;
using Loop.App.Views.Timeline;
using Loop.Core.Social.Timeline.Models;
using Microsoft.Extensions.Logging;
using Xamarin.Forms;
using Xamarin.CommunityToolkit.UI.Views;
using Newtonsoft.Json;

namespace Loop.App.Pages.Pages
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class PageNewsfeedPage : BaseContentPage
    {
        public PageNewsfeedPage()
        {
            // Must run first, because it creates PostsView, which the next line uses.
            InitializeComponent();
            PostsView.ItemTemplate = CreateTimelinePostTemplate();
        }

        private DataTemplate CreateTimelinePostTemplate()
        {
            // The factory runs each time the list needs a new post view, so every view gets its
            // own fresh set of bindings.
            return new DataTemplate(() =>
            {
                var postView = new TimelinePostView();
                // With source set to the page, the path reads the page's BindingContext, not the
                // post's. The view's own BindingContext stays the post item.
                postView.SetBinding(TimelinePostView.AvatarPressedCommandProperty, new Binding("BindingContext.ShowAuthorProfileCommand", source: Self));
                postView.SetBinding(TimelinePostView.CommentCommandProperty, new Binding("BindingContext.CommentCommand", source: Self));
                postView.SetBinding(TimelinePostView.HyperlinkPressedCommandProperty, new Binding("BindingContext.HyperlinkPressedCommand", source: Self));
                postView.SetBinding(TimelinePostView.LikeCommandProperty, new Binding("BindingContext.LikePostCommand", source: Self));
                postView.SetBinding(TimelinePostView.TimelinePressedCommandProperty, new Binding("BindingContext.ShowTimelineOwnerProfileCommand", source: Self));
                postView.SetBinding(TimelinePostView.ReadMoreCommandProperty, new Binding("BindingContext.ReadMoreCommand", source: Self));
                postView.SetBinding(TimelinePostView.RightIconPressedCommandProperty, new Binding("BindingContext.ShowPostOptionsCommand", source: Self));
                postView.SetBinding(TimelinePostView.ShowCommentsCommandProperty, new Binding("BindingContext.ShowPostCommentsCommand", source: Self));
                postView.SetBinding(TimelinePostView.ShowImagesCommandProperty, new Binding("BindingContext.ShowImagesCommand", source: Self));
                postView.SetBinding(TimelinePostView.ShowLikesCommandProperty, new Binding("BindingContext.ShowPostLikesCommand", source: Self));
                return postView;
            });
        }
    }
}
