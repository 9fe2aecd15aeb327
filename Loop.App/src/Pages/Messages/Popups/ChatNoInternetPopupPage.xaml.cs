/*
 * Popup page whose content comes entirely from its compiled XAML layout.
 */
using Loop.App.Styling;
using Loop.Framework;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Messages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChatNoInternetPopupPage : BasePopupPage
    {
        public ChatNoInternetPopupPage()
        {
            // Without this call, none of the XAML-declared elements are ever created.
            InitializeComponent();
        }
    }
}
