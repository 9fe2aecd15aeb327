using Loop.App.ViewModels.Organisations.Popups;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Organisations.Popups
{
    /// <summary>
    /// A disconnect trust success popup page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DisconnectTrustSuccessPopupPage : BasePopupPage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DisconnectTrustSuccessPopupPage"/> class.
        /// </summary>
        public DisconnectTrustSuccessPopupPage()
        {
            // Builds the compiled XAML, whose bindings expect a
            // DisconnectTrustSuccessPopupViewModel as binding context; this constructor does not
            // assign one.
            InitializeComponent();
        }
    }
}
