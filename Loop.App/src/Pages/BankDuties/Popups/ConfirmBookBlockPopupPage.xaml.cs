/*
 * Code-behind for a popup page derived from BasePopupPage, whose XAML is compiled ahead of time.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Enums;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Loop.App.Animations;
using Loop.App.ViewModels.BankDuties.Popups;

namespace Loop.App.Pages.BankDuties.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmBookBlockPopupPage : BasePopupPage
    {
        public ConfirmBookBlockPopupPage()
        {
            // Builds the controls declared in the paired XAML; named elements stay null until this
            // runs.
            InitializeComponent();
        }
    }
}
