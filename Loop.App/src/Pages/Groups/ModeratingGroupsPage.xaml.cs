/*
 * Page whose layout its compiled XAML declares; its constructor body just calls
 * InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Groups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ModeratingGroupsPage : BaseContentPage
    {
        public ModeratingGroupsPage()
        {
            InitializeComponent();
        }
    }
}
