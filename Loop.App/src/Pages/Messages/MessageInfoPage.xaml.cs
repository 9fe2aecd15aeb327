/*
 * Code-behind for a page whose layout comes from its XAML and adds no logic.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Messages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessageInfoPage : BaseContentPage
    {
        public MessageInfoPage()
        {
            // Builds the controls declared in the XAML; without this call the page stays empty.
            InitializeComponent();
        }
    }
}
