/*
 * A popup page whose constructor only loads the layout from its compiled XAML.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Swaps.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SwapsViolationPopupPage : BasePopupPage
    {
        public SwapsViolationPopupPage()
        {
            InitializeComponent();
        }
    }
}
