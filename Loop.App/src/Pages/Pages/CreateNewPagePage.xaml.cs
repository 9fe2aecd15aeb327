/*
 * Code-behind for a Xamarin.Forms content page whose layout comes from its compiled XAML markup.
 */
using Loop.App.ViewModels.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateNewPagePage : BaseContentPage
    {
        public CreateNewPagePage()
        {
            // Builds the XAML-defined controls; named control fields stay null until this runs.
            InitializeComponent();
        }
    }
}
