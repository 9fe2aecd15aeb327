using Loop.App.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.RecordAvailability
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RecordAvailabilityPage : BaseContentPage
    {
    }
}
