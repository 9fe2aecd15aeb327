/*
 * Popup page code-behind whose only behavior is loading its compiled XAML layout when constructed.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Pages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PagePostOptionsPopupPage : BasePopupPage
    {
        public PagePostOptionsPopupPage()
        {
            // Builds the controls declared in XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
