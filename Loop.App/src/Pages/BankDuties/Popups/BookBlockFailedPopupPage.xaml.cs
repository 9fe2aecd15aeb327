/*
 * A popup page with no logic of its own; its content comes from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.BankDuties.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookBlockFailedPopupPage : BasePopupPage
    {
        public BookBlockFailedPopupPage()
        {
            // Generated from the XAML; builds the visual tree, so it must run before named
            // elements are used.
            InitializeComponent();
        }
    }
}
