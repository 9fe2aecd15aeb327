/*
 * Page whose content its compiled XAML declares; the constructor just calls InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Messages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessagesPage : BaseContentPage
    {
        public MessagesPage()
        {
            InitializeComponent();
        }
    }
}
