/*
 * Code-behind for a popup page derived from BasePopupPage; its constructor only loads the
 * XAML-compiled layout.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.BankDuties.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectUnitStatusPopupPage : BasePopupPage
    {
        public SelectUnitStatusPopupPage()
        {
            // Creates the controls declared in XAML, so it must run before any of them are used.
            InitializeComponent ();
        }
    }
}
