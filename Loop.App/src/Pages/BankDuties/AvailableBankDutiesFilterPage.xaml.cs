using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Loop.Framework;

using Xamarin.Essentials;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Loop.App.Pages.BankDuties
{
	public partial class AvailableBankDutiesFilterPage : BaseContentPage
	{
	}
}
