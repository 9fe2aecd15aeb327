/*
 * Page code that only builds the layout declared in its XAML when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ModeratingPagesPage : BaseContentPage
    {
        public ModeratingPagesPage()
        {
            // Creates the XAML-declared elements; named controls stay null until this call.
            InitializeComponent();
        }
    }
}
