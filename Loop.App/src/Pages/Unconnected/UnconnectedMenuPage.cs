/*
 * Code-behind for a page whose controls come from XAML markup compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Unconnected
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Pages/Unconnected/UnconnectedMenuPage.xaml")]
    public partial class UnconnectedMenuPage : BaseContentPage
    {
        public UnconnectedMenuPage()
        {
            // Builds the controls declared in the markup; they do not exist until this runs.
            InitializeComponent();
        }
    }
}
