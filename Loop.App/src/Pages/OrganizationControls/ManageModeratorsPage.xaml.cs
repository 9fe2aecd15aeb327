/*
 * Page code-behind; its layout comes entirely from compiled XAML markup.
 */
namespace Loop.App.Pages.OrganizationControls {
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ManageModeratorsPage : BaseContentPage {
        public ManageModeratorsPage() {
            // Builds the XAML-defined controls, so it must run before any control is used.
            this.InitializeComponent();
        }
    }
}
