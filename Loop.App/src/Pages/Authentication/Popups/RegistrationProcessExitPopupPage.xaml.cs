/*
 * Code-behind for a popup page built from compiled XAML, adding nothing beyond loading that
 * markup.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Authentication.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistrationProcessExitPopupPage : BasePopupPage
    {
        #region Constructor
        public RegistrationProcessExitPopupPage()
        {
            // Builds the XAML-declared controls; named elements exist only after this call.
            InitializeComponent();
        }
        #endregion
    }
}
