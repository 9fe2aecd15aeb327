/*
 * Declares a settable integer thread id and a scroll-to-bottom action for a chat view model.
 */
namespace Loop.App.ViewModels.Messages
{
    public interface IChatViewModel
    {
        int ThreadId { get; set; }

        void ScrollToBottom();
    }
}
