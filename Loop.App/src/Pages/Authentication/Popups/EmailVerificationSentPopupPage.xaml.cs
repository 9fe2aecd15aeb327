/*
 * Popup page whose XAML layout is compiled at build time and loaded when constructed.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Authentication.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmailVerificationSentPopupPage : BasePopupPage
    {
        public EmailVerificationSentPopupPage()
        {
            // Builds the XAML-defined elements; named fields stay null until this runs.
            InitializeComponent();
        }
    }
}
