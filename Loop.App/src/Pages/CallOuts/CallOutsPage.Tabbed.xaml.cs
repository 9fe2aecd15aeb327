using Loop.App.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.CallOuts
{
    public partial class CallOutsPage : BaseContentPage
    {
    }
}
