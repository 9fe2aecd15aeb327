/*
 * A page whose constructor only loads its layout from compiled XAML.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Roster
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RosterWeekPage : BaseContentPage
    {
        public RosterWeekPage()
        {
            InitializeComponent();
        }
    }
}
