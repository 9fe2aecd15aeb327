/*
 * Code-behind for a popup page whose layout comes entirely from compiled XAML, with no added
 * logic.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Newsfeed.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PostRemoveConfirmPopupPage : BasePopupPage
    {
        public PostRemoveConfirmPopupPage()
        {
            // Builds the XAML-declared controls; they are unset until this call runs.
            InitializeComponent();
        }
    }
}
