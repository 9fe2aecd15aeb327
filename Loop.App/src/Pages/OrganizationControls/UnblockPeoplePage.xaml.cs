/*
 * Code-behind for a page whose layout comes from its XAML, compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.OrganizationControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnblockPeoplePage : BaseContentPage
    {
        public UnblockPeoplePage()
        {
            // Creates the controls declared in the XAML markup.
            InitializeComponent();
        }
    }
}
