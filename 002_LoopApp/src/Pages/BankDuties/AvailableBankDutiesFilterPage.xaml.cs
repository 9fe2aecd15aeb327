using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Loop.App.Pages.Shifts;

using Loop.Framework;
using Loop.Core.Application;

using Xamarin.Essentials;
using Loop.Framework.Core.Social;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Loop.App.Pages.BankDuties
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AvailableBankDutiesFilterPage : BaseContentPage
	{
		public AvailableBankDutiesFilterPage()
		{
			this.InitializeComponent();

            // Only the iOS renderer reads this setting, and it applies only when the page is
            // pushed modally.
            this.On<Xamarin.Forms.PlatformConfiguration.iOS>().SetModalPresentationStyle(UIModalPresentationStyle.PageSheet);
        }
	}
}
