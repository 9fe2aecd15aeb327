/*
 * A popup page whose content and behavior come entirely from its compiled XAML markup and its base
 * popup page.
 */
using Loop.App.Utilities;
using Loop.App.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading.Forms;
using Loop.Presentation;
using Loop.App.ViewModels.Messages.Popups;

namespace Loop.App.Pages.Messages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessageParticipantActionsPopupPage : BasePopupPage
    {

        public MessageParticipantActionsPopupPage() : base()
        {
            // Builds the controls declared in the XAML; without this call the popup opens empty.
            InitializeComponent();
        }
    }
}
