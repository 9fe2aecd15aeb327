/*
 * Builds a page whose tab control gets two translated labels once, in the constructor.
 */
#nullable disable
using Loop.App.Controls;
using Loop.Core.Abstractions;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Messages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessageParticipantsPage : BaseContentPage
    {
        public MessageParticipantsPage(ILocalizationService localizationService)
        {
            InitializeComponent();

            // Runs after InitializeComponent because the compiled XAML creates
            // MessageThreadMembersTabs; the list order sets the tab order, "All" first, then
            // "Admins".
            MessageThreadMembersTabs.TabList = new List<string>()
                                    {
                                        localizationService.Translate("All"),
                                        localizationService.Translate("Admins")
                                    };
        }
    }
}
