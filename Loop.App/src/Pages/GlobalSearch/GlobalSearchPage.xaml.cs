/*
 * Page whose layout its compiled XAML declares; its constructor body just calls
 * InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.GlobalSearch
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GlobalSearchPage : BaseContentPage
    {
        public GlobalSearchPage()
        {
            InitializeComponent();
        }
    }
}
