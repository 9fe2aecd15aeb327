/*
 * Code-behind whose only work is loading the page's XAML layout, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.TimeClocks
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClockInOutPage : BaseContentPage
    {
        public ClockInOutPage()
        {
            // Named XAML elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
