/*
 * Code-behind for a XAML page whose constructor only loads its markup; no other behavior.
 */
using Loop.App.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddPageAdminsPage : BaseContentPage
    {
        public AddPageAdminsPage()
        {
            // Builds the XAML-defined element tree; named elements are null until this runs.
            InitializeComponent();
        }
        
    }
}
