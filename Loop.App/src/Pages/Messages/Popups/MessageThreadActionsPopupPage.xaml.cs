/*
 * Popup page whose content its compiled XAML declares; its constructor body just calls
 * InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Messages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessageThreadActionsPopupPage : BasePopupPage
    {
        public MessageThreadActionsPopupPage()
        {
            InitializeComponent();
        }
    }
}
