/*
 * Gives the partial confirmation page a constructor that takes no arguments and only loads the
 * page's compiled XAML.
 */
using Loop.App.Extensions;
using Loop.App.Queries;
using Loop.Core.CheckListItem.Models;
using Loop.Core.DependencyInjection;
using Loop.Core.FileManagement.Interfaces;
using Loop.Core.Models;
using Loop.Core.Roster.Models;
using Loop.Core.User;
using Loop.Framework.Core.Executable;
using Loop.Framework.Core.Router;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.PayPeriodConfirmation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PersonPayPeriodConfirmationPage : BaseContentPage
    {
        public PersonPayPeriodConfirmationPage()
        {
            // Builds the controls declared in the page's XAML; named elements stay null until this
            // call runs.
            InitializeComponent();
        }

    }
}
