/*
 * Code-behind for a compiled-XAML page whose constructor only loads its markup.
 */
using Loop.App.ViewModels.CallOuts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.CallOuts
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditCallOutPage : BaseContentPage
    {
        public EditCallOutPage()
        {
            // Builds the controls declared in the page's XAML, so they exist before the page is
            // shown.
            InitializeComponent();
        }
    }
}
