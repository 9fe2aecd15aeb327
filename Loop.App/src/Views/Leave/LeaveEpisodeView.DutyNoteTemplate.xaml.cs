/*
 * Builds, in code, the view for one duty note: a vertical stack of three labels bound to the
 * note's DisplayUser, Created and Text, styled from application-wide resources.
 */
using Xamarin.Forms;

namespace Loop.App.Views.Leave
{
	public partial class LeaveEpisodeView : ContentView
	{
		private sealed partial class Templates
		{
			internal sealed partial class DutyNoteTemplate
			{
				/// <summary>
				/// Each call returns a new StackLayout whose bindings resolve against the
				/// BindingContext the layout receives from its container.
				/// </summary>
				internal object LoadDataTemplate()
				{
					var resources = Application.Current.Resources;

					var stackLayout = new StackLayout
					{
						Spacing = 3d,
					};

					var userLabel = new Label
					{
						FontSize = 12d,
						Style = (Style)resources["BoldLabelStyle"],
					};
					userLabel.SetBinding(Label.TextProperty, "DisplayUser");
					stackLayout.Children.Add(userLabel);

					var createdLabel = new Label
					{
						FontFamily = (OnPlatform<string>)resources["InterRegular"],
						FontSize = 12d,
					};
					// Created passes through the resource converter before display, so its raw
					// value is never shown directly.
					createdLabel.SetBinding(Label.TextProperty, new Binding("Created", converter: (IValueConverter)resources["LocalizedDateTimeConverter"]));
					createdLabel.TextColor = (Color)resources["DarkGreyText"];
					stackLayout.Children.Add(createdLabel);

					// MaxLines keeps long note text to at most ten lines.
					var textLabel = new Label
					{
						FontSize = 14d,
						MaxLines = 10,
						Style = (Style)resources["RegularLabelStyle"],
					};
					textLabel.SetBinding(Label.TextProperty, "Text");
					stackLayout.Children.Add(textLabel);

					return stackLayout;
				}
			}
		}
	}
}
