/*
 * Xamarin.Forms page whose XAML layout is compiled at build time; its code-behind only loads that
 * layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Diagnostics.CodeAnalysis;

namespace Loop.App.Pages.Roster
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [SuppressMessage("Maintainability", "CA1506:Avoid excessive class coupling", Justification = "Reviewed")]
    public partial class ManageCalendarPage : ContentPage
    {
        public ManageCalendarPage()
        {
            // Builds the controls declared in the XAML; named elements from the markup stay null
            // until this call runs.
            InitializeComponent();
        }
    }
}
