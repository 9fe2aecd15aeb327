/*
 * Page whose content its compiled XAML declares; the constructor just calls InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Messages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChatInfoPage : BaseContentPage
    {
        public ChatInfoPage()
        {
            InitializeComponent();
        }
    }
}
