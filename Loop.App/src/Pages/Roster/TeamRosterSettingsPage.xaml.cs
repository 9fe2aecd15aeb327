/*
 * Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Roster
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TeamRosterSettingsPage : BaseContentPage
    {
        public TeamRosterSettingsPage()
        {
            // Named XAML elements stay unset until this call runs.
            InitializeComponent();
        }
    }
}
