/*
 * Declares view actions for post comments: focusing the add-comment field, scrolling to an untyped
 * item, and scrolling to the bottom.
 */
namespace Loop.App.ViewModels.Newsfeed.Abstractions
{
    public interface IPostCommentsScrollActions
    {
        void FocusAddCommentField();

        void ScrollToItem(object item);

        void ScrollToBottom();
    }
}
