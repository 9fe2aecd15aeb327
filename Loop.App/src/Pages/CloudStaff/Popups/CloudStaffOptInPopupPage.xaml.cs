/*
 * Page whose XAML is compiled at build time; its constructor only loads that markup.
 */
using Loop.App.Animations;
using Loop.App.Styling;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.CloudStaff.Popups {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CloudStaffOptInPopupPage : BasePopupPage {
        /// <summary>
        /// Builds the page's elements from the paired XAML layout.
        /// </summary>
        public CloudStaffOptInPopupPage() => InitializeComponent();
    }
}
