using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Leave
{
    public partial class LeaveEntitlementDetailsPage : BaseContentPage
    {
    }
}
