/*
 * Page whose content is declared in its compiled XAML; the constructor just calls
 * InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Connections
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SuggestedConnectionsPage : BaseContentPage
    {
        public SuggestedConnectionsPage()
        {
            InitializeComponent();
        }
    }
}
