/*
 * Code-behind for a popup page; its constructor only builds the layout from its compiled XAML,
 * adding no other behavior.
 */
using Loop.App.Services;
using Loop.Framework;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Messages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessageParticipantRemovePopupPage
    {
        public MessageParticipantRemovePopupPage()
        {
            InitializeComponent();   
        }
    }
}
