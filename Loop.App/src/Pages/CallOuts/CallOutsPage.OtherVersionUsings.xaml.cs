using Loop.Core;
using Loop.Framework;
using Microsoft.Extensions.Logging;
using Xamarin.Forms;
using Loop.App.Services;
using Loop.Core.Time.Models;
using Loop.App.Models.Roster;
using Loop.Core.Staff;
using Loop.Core.Timesheet.Models;
using Loop.App.ViewModels;
using Xamarin.Forms.Xaml;
using Loop.Core.Roster.Models.Duties;

namespace Loop.App.Pages.CallOuts
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CallOutsPage : BaseContentPage
	{
	}
}
