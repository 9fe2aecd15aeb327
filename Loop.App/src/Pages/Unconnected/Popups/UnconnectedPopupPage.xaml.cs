/*
 * A popup page whose constructor only loads its layout from its compiled XAML markup.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Unconnected.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnconnectedPopupPage : BasePopupPage
    {
        public UnconnectedPopupPage()
        {
            InitializeComponent();
        }
    }
}
