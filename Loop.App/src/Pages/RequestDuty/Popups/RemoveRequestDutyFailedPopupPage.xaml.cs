/*
 * Code-behind for a popup page derived from BasePopupPage, with its XAML compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.RequestDuty.Popups {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RemoveRequestDutyFailedPopupPage : BasePopupPage {
        public RemoveRequestDutyFailedPopupPage() {
            // Builds the controls declared in the XAML, so it must run before any of them are
            // used.
            this.InitializeComponent();
        }
    }
}
