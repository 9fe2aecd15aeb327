/*
 * Code-behind for a Xamarin.Forms page whose visual layout is defined in XAML and compiled at
 * build time; the constructor only builds that layout.
 */
using Loop.App.ViewModels.AccountAssociation;
using Loop.Framework.Commands;
using Loop.App.Services;
using Loop.App.Utilities;
using Loop.App.Views.Common;
using Loop.Core.Customers;
using Loop.Framework.Core.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.AccountAssociation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConnectOrganizationPage : BaseContentPage
    {
        public ConnectOrganizationPage ()
        {
            // Creates the elements declared in the XAML, so named elements are null until this
            // runs.
            InitializeComponent ();
        }
    }
}
