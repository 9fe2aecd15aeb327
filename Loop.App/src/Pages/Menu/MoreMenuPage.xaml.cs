/*
 * Page whose content its compiled XAML declares; the constructor just calls InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MoreMenuPage : BaseContentPage
    {
        public MoreMenuPage()
        {
            InitializeComponent();
        }
    }
}
