/*
 * A popup page with no code of its own beyond loading its compiled XAML layout in the constructor.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Pages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageSettingsConfirmPopupPage : BasePopupPage
    {
        public PageSettingsConfirmPopupPage()
        {
            InitializeComponent();
        }
    }
}
