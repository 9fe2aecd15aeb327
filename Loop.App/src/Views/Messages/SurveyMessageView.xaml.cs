/*
 * Fills a survey chat bubble from a ChatMessage binding context: the sender's avatar or initials,
 * name, date, message text and the attachment's text. Any other binding context leaves the
 * controls unchanged.
 */
using FFImageLoading.Forms;
using Loop.App.Models.Messages;
using Loop.App.Services;
using Loop.App.Views.Users;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Messages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SurveyMessageView : ContentView
    {
        public SurveyMessageView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            if (BindingContext is ChatMessage message)
            {
                ProfileImage.IsVisible = message.HasProfileImage;
                ProfileImage.IsEnabled = message.HasProfileImage;
                // A null or empty ProfileUri leaves the previous Source in place, and a non-empty
                // string that is not an absolute URI makes the Uri constructor throw
                // UriFormatException.
                if (!String.IsNullOrEmpty(message.ProfileUri))
                {
                    ProfileImage.Source = ImageSource.FromUri(new Uri(message.ProfileUri));
                }

                // Mirrors the image flags, so for any message exactly one of image or initials is
                // visible and enabled.
                UserInitialsView.IsVisible = !message.HasProfileImage;
                UserInitialsView.IsEnabled = !message.HasProfileImage;
                UserInitialsView.FullName = message.Name;
                NameLabel.Text = message.Name;
                DateLabel.Text = message.Date;
                SurveyTextLabel.Text = message.Text;
                SurveyChatMessageLabel.Text = message.Attachment.Text;
            }

            base.OnBindingContextChanged();
        }
    }
}
