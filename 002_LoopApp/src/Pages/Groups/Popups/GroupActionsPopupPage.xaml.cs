using System.CodeDom.Compiler;
using Loop.App.Localization;
using Loop.Core.Application.Features.Groups.Commands.CloseGroup;
using Loop.Core.Application.Features.Groups.Commands.DisableGroup;
using Loop.Core.Application.Features.Groups.Commands.EnableGroup;
using Loop.Core.Application.Features.Groups.Commands.OpenGroup;
using Loop.Core.Application.Features.Groups.Queries.GetGroupNews;
using Loop.Framework.Core.Controllers;
using Loop.Presentation.Models;
using Loop.Presentation.Services.Data;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Groups.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GroupActionsPopupPage : BasePopupPage
    {
        public GroupActionsPopupPage()
        {
            // Builds the controls declared in this page's XAML. Named elements stay null until
            // this runs, so any setup that touches them must come after it.
            InitializeComponent();
        }
    }
}
