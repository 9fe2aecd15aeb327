using Loop.App.Interfaces;
using Loop.App.ViewModels.RequestDuty;
using Loop.App.ViewModels.RequestDuty.Abstractions;
using Loop.Presentation.Navigation;

using System.Runtime.CompilerServices;

using Loop.App.Extensions;
using Loop.App.ViewModels;
using Loop.Core.Attributes;
using Loop.Core.Common.Services;
using Loop.Core.Localization.Services;
using Loop.Core.Roster.Models.RequestDuty;
using Loop.Framework;
using Loop.Framework.Core.Launchers;
using Loop.Framework.Cultures.Services;
using Loop.Framework.Navigation;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.RequestDuty
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AvailableDutiesOtherStaffDutiesPage : BaseContentPage, IRequestDutyScrollActions
	{
	}
}
