/*
 * A popup page compiled from XAML, with no behavior of its own beyond loading its markup.
 */
using Xamarin.Forms;

using Xamarin.Forms.Xaml;

using Rg.Plugins.Popup.Pages;

using Loop.App.Utilities;

using Loop.App.Styling;



namespace Loop.App.Pages.Newsfeed.Popups

{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class PostCommentNoInternetPopupPage : BasePopupPage

    {

        public PostCommentNoInternetPopupPage()

        {

            // Builds the controls declared in the XAML; without it the page shows nothing.
            InitializeComponent();

        }

    }

}
