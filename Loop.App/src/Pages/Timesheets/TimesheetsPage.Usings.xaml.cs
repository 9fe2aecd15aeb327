using Loop.App.Utilities;
using Loop.Presentation.Timesheets;
using Microsoft.Extensions.Logging;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Timesheets
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimesheetsPage : BaseContentPage
    {
    }
}
