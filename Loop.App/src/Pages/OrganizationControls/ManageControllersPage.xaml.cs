/*
 * Code-behind for a page whose layout is declared in XAML and compiled at build time; the
 * constructor only loads that markup.
 */
namespace Loop.App.Pages.OrganizationControls
{
    using Loop.App.Effects;
    using Loop.App.Utilities;
    using Loop.App.ViewModels.OrganizationControls;
    using Loop.Framework.Behaviors;
    using Loop.Framework.Commands;
    using Loop.Framework.Core.Common;

    using Microsoft.Extensions.Logging;

    using Xamarin.CommunityToolkit.UI.Views;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ManageControllersPage
    {
        public ManageControllersPage() : base()
        {
            // Builds the XAML-declared visual tree, so named elements are null until this call
            // returns.
            this.InitializeComponent();
        }
    }
}
