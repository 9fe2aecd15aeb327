/*
 * Code-behind for a popup page whose constructor builds its layout from XAML that is compiled
 * ahead of time.
 */
namespace Loop.App.Pages.OrganizationControls.Popups {
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class UnblockPeopleOptionsPopupPage : global::Loop.App.Pages.BasePopupPage {
        
        public UnblockPeopleOptionsPopupPage() {
            // This must run before any element named in the XAML is used, since it creates those
            // elements.
            InitializeComponent();
        }
    }
}
