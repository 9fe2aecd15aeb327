/*
 * Code-behind for a build-time compiled XAML popup page whose constructor only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Newsfeed.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RemovePostCommentConfirmPopupPage : BasePopupPage
    {
        public RemovePostCommentConfirmPopupPage()
        {
            // Builds the controls declared in the paired XAML; named elements are null before this
            // call.
            InitializeComponent();
        }
    }
}
