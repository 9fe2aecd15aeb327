/*
 * A page with no code of its own; the constructor just loads the compiled XAML layout.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageSettingsPage : BaseContentPage
    {
        public PageSettingsPage()
        {
            InitializeComponent();
        }
    }
}
