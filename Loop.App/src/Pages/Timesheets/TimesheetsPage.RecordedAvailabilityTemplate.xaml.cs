using Loop.App.Pages.Applications;
using Loop.App.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Timesheets
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimesheetsPage : BaseContentPage
    {
    }
}
