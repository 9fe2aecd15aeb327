/*
 * Page whose content its compiled XAML declares; the constructor just calls InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Groups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyGroupsPage : BaseContentPage
    {
        public MyGroupsPage()
        {
            InitializeComponent();
        }
    }
}
