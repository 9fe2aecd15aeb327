/*
 * Defines a popup page whose constructor only builds the layout declared in its XAML, which the
 * XamlCompilation attribute compiles ahead of time.
 */
using Rg.Plugins.Popup.Pages;
using Loop.App.Animations;
using Loop.App.Effects;
using Loop.App.Styling;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Roster.Popups
{
    [XamlCompilation( XamlCompilationOptions.Compile )]
    public partial class TeamRosterFilterOptionsPopupPage : BasePopupPage
    {
        public TeamRosterFilterOptionsPopupPage()
        {
            // Creates the controls declared in the XAML markup, so they are not available before
            // this call returns.
            InitializeComponent();
        }

    }
}
