/*
 * A BasePopupPage subclass whose constructor only builds the view from its build-time compiled
 * XAML markup.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Pages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageSettingsWarningPopupPage : BasePopupPage
    {
        public PageSettingsWarningPopupPage()
        {
            InitializeComponent();
        }
    }
}
