/*
 * Code-behind for a build-time-compiled XAML page based on BaseContentPage, adding no logic beyond
 * loading its markup.
 */
using Loop.App.Effects;
using Loop.App.Utilities;
using Loop.App.ViewModels.RequestDuty;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.RequestDuty {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RequestDutyOpenRostersPage : BaseContentPage
    {
        public RequestDutyOpenRostersPage ()
        {
            // Named XAML elements stay null until this call returns.
            InitializeComponent ();
        }
    }
}
