/*
 * Page whose layout its compiled XAML declares; its constructor body just calls
 * InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Leave
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LeaveLandingSectionPage : BaseContentPage
    {
        public LeaveLandingSectionPage()
        {
            InitializeComponent();
        }
    }
}
