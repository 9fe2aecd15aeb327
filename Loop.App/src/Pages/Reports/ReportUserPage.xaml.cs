/*
 * Code-behind for a page with build-time compiled XAML; its constructor only loads that markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Reports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReportUserPage : BaseContentPage
    {
        public ReportUserPage()
        {
            InitializeComponent();
        }
    }
}
