/*
 * Code-behind for a popup page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Newsfeed.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PostIgnorePageConfirmPopupPage : BasePopupPage
    {
        public PostIgnorePageConfirmPopupPage()
        {
            // Builds the XAML-declared controls; named elements are null before this call.
            InitializeComponent();
        }
    }
}
