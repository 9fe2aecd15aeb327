/*
 * A popup page whose constructor only loads the layout from its compiled XAML.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Photos.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangesConfirmPopupPage : BasePopupPage
    {
        public ChangesConfirmPopupPage()
        {
            InitializeComponent();
        }
    }
}
