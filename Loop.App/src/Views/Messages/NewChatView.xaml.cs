/*
 * Shows one contact entry for starting a chat by copying a NewChatContactModel's avatar, name and
 * description into the XAML elements whenever the binding context changes, showing either the
 * avatar image or the initials view depending on HasImage.
 */
using Loop.App.Models.Messages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Messages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NewChatView : ContentView
	{
		public NewChatView()
		{
			InitializeComponent();
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();

			// A null binding context or one of any other type leaves every element as it was.
			if (BindingContext is NewChatContactModel model)
			{
				if (!string.IsNullOrEmpty(model.Avatar))
				{
					// System.Uri's constructor throws UriFormatException if Avatar is not a valid
					// absolute URI.
					AvatarImage.Source = ImageSource.FromUri(new System.Uri(model.Avatar));
				}

				AvatarImage.IsVisible = model.HasImage;
				AvatarImage.IsEnabled = model.HasImage;

				UserInitialsView.FullName = model.Name;
				UserInitialsView.IsVisible = !model.HasImage;
				UserInitialsView.IsEnabled = !model.HasImage;

				NameLabel.Text = model.Name;
				DescriptionLabel.Text = model.Description;
			}
		}
	}
}
