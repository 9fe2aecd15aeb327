/*
 * A page whose constructor only loads its layout from compiled XAML.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Swaps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SwapsWeekPage : BaseContentPage
    {
        public SwapsWeekPage()
        {
            InitializeComponent();
        }
    }
}
