/*
 * Code-behind for a popup page whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Messages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChatNoReplyPopupPage : BasePopupPage
    {
        public ChatNoReplyPopupPage()
        {
            // Builds the controls declared in the XAML, so they exist before anything uses them.
            InitializeComponent();
        }
    }
}
