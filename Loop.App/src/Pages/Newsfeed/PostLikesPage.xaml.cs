/*
 * Page whose content its compiled XAML declares; the constructor just calls InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Newsfeed
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PostLikesPage : BaseContentPage
    {
        public PostLikesPage()
        {
            InitializeComponent();
        }
    }
}
