/*
 * Gives its ChatViewModel a way to scroll: whenever the binding context becomes a ChatViewModel,
 * the page installs a ScrollToBottomAction that scrolls MessagesCollectionView to the model's last
 * message.
 */
using System.Linq;
using Loop.App.ViewModels.Messages;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Messages
{
    /// <summary>
    /// One chat; its view model scrolls it to the newest message.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChatPage : BaseContentPage
    {
        public ChatPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext is ChatViewModel viewModel)
            {
                viewModel.ScrollToBottomAction = () =>
                {
                    // Guards the empty list, where Last would throw InvalidOperationException.
                    if (viewModel.Messages.Any())
                    {
                        MessagesCollectionView.ScrollTo(viewModel.Messages.Last());
                    }
                };
            }
        }
    }
}
