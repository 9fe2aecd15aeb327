/*
 * Code-behind for a popup page whose constructor just loads its XAML layout.
 */
using Loop.App.ViewModels.Roster.Popups;

namespace Loop.App.Pages.Roster.Popups
{
    public partial class RosterLocationDetailsPopupPage : BasePopupPage
    {
        public RosterLocationDetailsPopupPage()
        {
            InitializeComponent();
        }
    }
}
