/*
 * Code-behind for a popup page built on BasePopupPage; its constructor only loads the page's
 * compiled XAML layout.
 */
using Loop.App.ViewModels.UserProfile.Popups;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.UserProfile.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotConnectedAdditionalOptionsPopupPage : BasePopupPage
    {
        public NotConnectedAdditionalOptionsPopupPage()
        {
            // Creates the controls declared in the paired XAML, so they exist only after this
            // call.
            InitializeComponent();
        }
    }
}
