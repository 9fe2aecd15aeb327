using System.Linq;
using Loop.App.ViewModels.Newsfeed;
using Loop.App.ViewModels.Newsfeed.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Newsfeed
{
    /// <summary>
    /// A post with its comments and the field to write one; the view model moves the list and the
    /// field through IPostCommentsScrollActions.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PostCommentsPage : BaseContentPage, IPostCommentsScrollActions
    {
        public PostCommentsPage()
        {
            InitializeComponent();
        }

        public void FocusAddCommentField() => CommentInput.FocusEditor();

        public void ScrollToItem(object item) => CommentsCollectionView.ScrollTo(item);

        public void ScrollToBottom()
        {
            if (BindingContext is PostCommentsViewModel viewModel && viewModel.Comments.Any())
            {
                CommentsCollectionView.ScrollTo(viewModel.Comments.Last());
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext is PostCommentsViewModel viewModel)
            {
                viewModel.ScrollActions = this;
            }
        }
    }
}
