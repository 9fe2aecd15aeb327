/*
 * Builds the user-profile page by pulling its view model from the app's service provider, loading
 * the XAML, then attaching item templates in code. Each post in the collection view becomes a
 * TimelinePostView. Its command properties bind, through the element named "Self", to commands on
 * the page's view model rather than on the post item.
 */
using Loop.App.ViewModels.UserProfile;
using Loop.App.Views.Timeline;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.UserProfile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserProfilePage : BaseContentPage
    {
        public UserProfilePage()
        {
            // The cast yields null when ServiceProvider is null or has no registration, which
            // leaves the page without a view model. Setting it before InitializeComponent lets the
            // XAML bindings resolve on first load.
            BindingContext = (UserProfileViewModel)App.ServiceProvider?.GetService(typeof(UserProfileViewModel));
            InitializeComponent();
            // This must follow InitializeComponent, which assigns the named fields; before that
            // call they are null.
            PostsCollectionView.ItemTemplate = CreateTimelinePostTemplate();
            BindableLayout.SetItemTemplate(PostingsLayout, CreatePrivateSectionTemplate());
        }

        private DataTemplate CreateTimelinePostTemplate()
        {
            return new DataTemplate(() =>
            {
                // This runs once per created item. The item's own BindingContext is the post, so
                // page-level commands are reached through Self's BindingContext instead.
                var self = this.FindByName<BindableObject>("Self");
                var postView = new TimelinePostView();

                postView.SetBinding(TimelinePostView.AvatarPressedCommandProperty, new Binding("BindingContext.ShowAuthorProfileCommand", source: self));
                postView.SetBinding(TimelinePostView.CommentCommandProperty, new Binding("BindingContext.CommentCommand", source: self));
                postView.SetBinding(TimelinePostView.HyperlinkPressedCommandProperty, new Binding("BindingContext.HyperlinkPressedCommand", source: self));
                postView.SetBinding(TimelinePostView.LikeCommandProperty, new Binding("BindingContext.LikePostCommand", source: self));
                postView.SetBinding(TimelinePostView.TimelinePressedCommandProperty, new Binding("BindingContext.ShowTimelineOwnerProfileCommand", source: self));
                postView.SetBinding(TimelinePostView.ReadMoreCommandProperty, new Binding("BindingContext.ReadMoreCommand", source: self));
                postView.SetBinding(TimelinePostView.RightIconPressedCommandProperty, new Binding("BindingContext.ShowPostOptionsCommand", source: self));
                postView.SetBinding(TimelinePostView.ShowCommentsCommandProperty, new Binding("BindingContext.ShowPostCommentsCommand", source: self));
                postView.SetBinding(TimelinePostView.ShowImagesCommandProperty, new Binding("BindingContext.ShowImagesCommand", source: self));
                postView.SetBinding(TimelinePostView.ShowLikesCommandProperty, new Binding("BindingContext.ShowPostLikesCommand", source: self));

                return postView;
            });
        }
    }
}
