/*
 * Code-behind for a page derived from BasePopupPage whose layout comes from compiled XAML;
 * construction only loads that markup.
 */
using Loop.App.ViewModels.Messages.Popups;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Messages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChatMessageInfoPopupPage : BasePopupPage
    {
        public ChatMessageInfoPopupPage()
        {
            // Builds the XAML-defined elements; any code touching named elements must run after
            // this call.
            InitializeComponent();
        }
    }
}
