/*
 * Page code-behind that only loads its markup, compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Insights
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InsightsPage : BaseContentPage
    {
        public InsightsPage()
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
