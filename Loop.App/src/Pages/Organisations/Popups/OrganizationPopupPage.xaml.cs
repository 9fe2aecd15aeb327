/*
 * Code-behind for a popup page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Organisations.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrganizationPopupPage : BasePopupPage
    {
        /// <summary>
        /// InitializeComponent builds the controls declared in the page's XAML.
        /// </summary>
        public OrganizationPopupPage() => this.InitializeComponent();
    }
}
