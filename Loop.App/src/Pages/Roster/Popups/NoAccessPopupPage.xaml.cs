/*
 * Popup page with no logic of its own; its content comes from its XAML, compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Roster.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NoAccessPopupPage : BasePopupPage
    {
        public NoAccessPopupPage()
        {
            // Builds the XAML-defined controls, so named elements exist only after this call.
            InitializeComponent();
        }
    }
}
