/*
 * A popup page derived from BasePopupPage whose constructor only loads its compiled XAML layout.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.TimeClocks.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClockInOutPopupPage : BasePopupPage
    {
        public ClockInOutPopupPage()
        {
            InitializeComponent();
        }
    }
}
