/*
 * A parameterless constructor for the view that only builds its XAML-defined controls.
 */
using Loop.App.Utilities;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Rosters.Absences;
using Loop.Core.Roster.Models.Rosters.Personal;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Leave
{
    public partial class AffectedDutyView : ContentView
    {
        public AffectedDutyView()
        {
            // Generated from the XAML; named controls stay null until this runs, so any later
            // setup must follow it.
            InitializeComponent();
        }
    }
}
