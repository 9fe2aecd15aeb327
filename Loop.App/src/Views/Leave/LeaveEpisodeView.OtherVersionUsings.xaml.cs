using Rg.Plugins.Popup.Services;
using Loop.App.Controls;
using Loop.Presentation.Commands;
using Loop.Core.Deployment.Models.Leave.Derealized;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using Loop.Core.Roster.Models;
using Loop.Core.Roster.Models.Leave;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Deployment.Models.Duty;
using Loop.Core.Deployment.Models;
using Loop.Core.Roster.Models.Duties.Real;
using Loop.Core.Api.Extensions;
using Loop.App.Views.Duty;
using Xamarin.Forms;
using Loop.Core.Presentation.ViewModel;
using Loop.Presentation.Extensions;
using Loop.App.Controls.Status;
using Loop.Core.Roster.Models.Duties.Derealized;

namespace Loop.App.Views.Leave
{
    using ME = Xamarin.Essentials;
    using ME2 = Loop.App.Extensions;

    public partial class LeaveEpisodeView
    {
    }
}
