/*
 * Code-behind for a popup page whose layout comes from compiled XAML markup.
 */
using Loop.App.ViewModels.Menu.Popups;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Menu.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LanguagesPopupPage : BasePopupPage
    {
        public LanguagesPopupPage()
        {
            // Builds the XAML-declared controls, so named elements stay null until this call
            // returns.
            InitializeComponent();
        }
    }
}
