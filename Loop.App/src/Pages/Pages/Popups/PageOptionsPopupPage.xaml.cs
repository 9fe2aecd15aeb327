/*
 * A popup page whose only code is a constructor that loads its compiled XAML markup.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Pages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageOptionsPopupPage : BasePopupPage
    {
        public PageOptionsPopupPage()
        {
            InitializeComponent();
        }
    }
}
