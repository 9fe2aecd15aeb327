/*
 * Shows one message participant as either an avatar image or an initials view plus a name label,
 * filling these controls whenever the binding context becomes a MessageDetailsParticipant and then
 * storing that participant in the bindable property.
 */
namespace Loop.App.Views.Messages
{
    using Loop.App.Utilities;
    using Loop.Core.Social.Dto;
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessageParticipantView : ContentView
    {
        /// <summary>
        /// One-way bindable property with no change callback, so setting it directly does not
        /// refresh the controls; only a binding context change does.
        /// </summary>
        public static readonly BindableProperty MessageParticipantProperty = BindableProperty.Create(nameof(MessageParticipant), typeof(MessageDetailsParticipant), typeof(MessageParticipantView), default(MessageDetailsParticipant), BindingMode.OneWay);

        public MessageParticipantView()
        {
            this.InitializeComponent();
        }

        public MessageDetailsParticipant MessageParticipant
        {
            get { return (MessageDetailsParticipant)GetValue(MessageParticipantProperty); }
            set { SetValue(MessageParticipantProperty, value); }
        }

        protected override void OnBindingContextChanged()
        {
            if (this.BindingContext is MessageDetailsParticipant context)
            {
                // Image and initials views toggle opposite on HasImage, so exactly one is shown
                // and enabled.
                AvatarImage.IsVisible = context.HasImage;
                AvatarImage.IsEnabled = context.HasImage;
                // When no URL is given, any earlier Source is kept.
                if (!String.IsNullOrEmpty(context.ImageUrl))
                {
                    AvatarImage.Source = ImageSource.FromUri(new Uri(context.ImageUrl));
                }

                UserInitialsView.IsVisible = !context.HasImage;
                UserInitialsView.IsEnabled = !context.HasImage;
                UserInitialsView.FullName = context.DisplayName;

                NameLabel.Text = context.DisplayName;

                // The automation name is the IsRead prefix followed by True or False.
                MessageParticipantElement.SetValue(Xamarin.Forms.AutomationProperties.NameProperty, Loop.App.Utilities.AutomationProperties.IsRead + context.IsRead.ToString());

                this.MessageParticipant = context;
            }

            base.OnBindingContextChanged();
        }
    }
}
