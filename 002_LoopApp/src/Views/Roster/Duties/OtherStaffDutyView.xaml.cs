using System;
using System.Linq;
using Loop.App.Pages;
using Loop.Core.Roster.Models.RequestDuty;
using Loop.Core.Roster.ViewModels.Duties;
using Loop.Framework.Core.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster.Duties
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OtherStaffDutyView : ContentView
    {
        public OtherStaffDutyView()
        {
            // Loads the compiled XAML; the expander binds to the enclosing page's commands.
            InitializeComponent();
        }

        private async void Button_OnClicked(object sender, EventArgs e)
        {
            // Expanded content is built from a DataTemplate, so the button's BindingContext is the
            // duty model inherited from the Expander; any other context is ignored.
            if (sender is Button button && button.BindingContext is OtherStaffDutyModel duty)
            {
                var confirmed =
                    await ((BaseContentPage) Application.Current.MainPage).DisplayConfirmationAsync(
                        Strings.InvitationDeleteTitle, string.Format(Strings.OtherStaffDeletionText,
                            duty.SiteName, duty.ShiftName), Strings.InvitationDeleteAcceptButtonText,
                        Strings.InvitationDeleteDeclineButtonText);
                // Only the first assigned staff member's mail is sent; with no assigned staff the
                // payload is null, though the button is hidden then.
                if (confirmed)
                    MessagingCenter.Send(this, MessagingCenterConstants.DeleteStaffInvitation,
                        duty.AssignedStaff.FirstOrDefault()?.PersonalMail);
            }
        }
    }
}
