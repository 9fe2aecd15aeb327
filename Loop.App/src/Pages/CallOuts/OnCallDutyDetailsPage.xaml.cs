/*
 * Code-behind for a build-time compiled XAML page; its constructor only builds the controls the
 * XAML declares.
 */
using Loop.Core.Models;
using Loop.Framework.Navigation;
using Loop.Framework.Services;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using Loop.Framework;

namespace Loop.App.Pages.CallOuts
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OnCallDutyDetailsPage : BaseContentPage
    {
        public OnCallDutyDetailsPage()
        {
            // Named XAML elements stay null until this returns, so any added setup must come after
            // it.
            InitializeComponent();
        }
    }
}
