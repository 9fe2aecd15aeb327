/*
 * Code-behind for a compiled XAML page whose constructor only loads its markup-defined controls.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.UserProfile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ManageProfileDetailsPage : BaseContentPage
    {
        public ManageProfileDetailsPage()
        {
            // Builds the XAML-declared controls, so it must run before any named element is used.
            InitializeComponent();
        }
    }
}
