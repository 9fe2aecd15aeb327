/*
 * Shows a picked contact from the bound model as either its avatar image or an initials view, and
 * HasImage decides which one is visible and enabled.
 */
using System;
using Loop.App.Models.Messages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Messages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NewChatPickedContactView : ContentView
    {
		public NewChatPickedContactView ()
		{
			InitializeComponent ();
		}

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Any other binding context, null included, leaves both controls as they were.
            if (BindingContext is NewChatContactModel model)
            {
                // An empty Avatar keeps the previous image source, and a relative or malformed
                // string makes the Uri constructor throw.
                if (!string.IsNullOrEmpty(model.Avatar))
                {
                    AvatarImage.Source = ImageSource.FromUri(new Uri(model.Avatar));
                }

                AvatarImage.IsVisible = model.HasImage;
                AvatarImage.IsEnabled = model.HasImage;

                UserInitialsView.FullName = model.Name;
                UserInitialsView.IsVisible = !model.HasImage;
                UserInitialsView.IsEnabled = !model.HasImage;
            }
        }
	}
}
