/*
 * Popup page whose content is defined entirely in its XAML markup, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Messages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChatWarningPopupPage : BasePopupPage
    {
        public ChatWarningPopupPage()
        {
            // Builds the controls declared in the XAML; without this call the popup shows nothing.
            InitializeComponent();
        }
    }
}
