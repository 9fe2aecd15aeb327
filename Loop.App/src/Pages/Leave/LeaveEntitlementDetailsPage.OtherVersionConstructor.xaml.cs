/*
 * Gives the leave entitlement details page a parameterless constructor that only builds its
 * compiled XAML layout, setting no binding context itself.
 */
using Loop.App.Utilities;
using Loop.App.ViewModels.Leave;
using Loop.Framework.Base;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Leave
{
    [XamlFilePath("Pages/Leave/LeaveEntitlementDetailsPage.xaml")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LeaveEntitlementDetailsPage : BaseContentPage
    {
        public LeaveEntitlementDetailsPage()
        {
            // Named XAML elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
