/*
 * Code-behind for a Xamarin.Forms page whose XAML is compiled at build time rather than parsed at
 * runtime.
 */
using Loop.App.Styling;
using Loop.App.Utilities;
using Loop.App.ViewModels.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PagesPage : BaseContentPage
    {
        public PagesPage()
        {
            // Builds the controls declared in the XAML, so code must not use them before this
            // call.
            InitializeComponent();
        }
    }
}
