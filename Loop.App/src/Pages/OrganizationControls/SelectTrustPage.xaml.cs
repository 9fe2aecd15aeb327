/*
 * Code-behind for a page compiled from XAML at build time; the constructor only builds the layout
 * declared in the markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.OrganizationControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectTrustPage : BaseContentPage
    {
        /// <inheritdoc />
        public SelectTrustPage()
        {
            // Must run before any code touches a control named in the XAML.
            InitializeComponent();
        }
    }
}
