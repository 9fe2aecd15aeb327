/*
 * Defines a popup page, built on BasePopupPage, whose layout comes from compiled XAML and which
 * adds no behaviour beyond loading it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
using Loop.App.Animations;
using Loop.App.ViewModels.RequestDuty.Popups;

namespace Loop.App.Pages.RequestDuty.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RequestDutySuccessPopupPage : BasePopupPage
    {
        public RequestDutySuccessPopupPage()
        {
            // Builds the elements declared in the paired XAML, so named elements are only usable
            // after this call.
            InitializeComponent();
        }
    }
}
