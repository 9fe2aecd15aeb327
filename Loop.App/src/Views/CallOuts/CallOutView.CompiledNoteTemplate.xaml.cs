/*
 * Builds the view for one duty note in code: a vertical stack of three labels bound to the note's
 * user, creation time and text, and styled with resources looked up by key. The lookup checks each
 * entry of parentValues in order, then the application's resources, and throws if neither has the
 * key.
 */
using System.Collections.Generic;
using Loop.Core.Roster.Models.Duties;
using Xamarin.Forms;

namespace Loop.App.Views.CallOuts {

	public partial class CallOutView : ContentView {

		private sealed partial class DutyNoteTemplate {

			internal object LoadDataTemplate() {
				var layout = new StackLayout {
					Margin = new Thickness(0.0, 0.0, 0.0, 5.0),
					Spacing = 3.0,
					VerticalOptions = LayoutOptions.FillAndExpand
				};

				var userLabel = new Label {
					FontSize = 12.0,
					Style = (Style)FindResource("BoldLabelStyle")
				};
				userLabel.SetBinding(Label.TextProperty, new Binding(nameof(DutyNote.DisplayUser)));
				layout.Children.Add(userLabel);

				var createdLabel = new Label {
					FontFamily = (string)FindResource("InterRegular"),
					FontSize = 12.0
				};
				// The Created value goes through the localized date converter before it is shown.
				createdLabel.SetBinding(Label.TextProperty, new Binding(nameof(DutyNote.Created), converter: (IValueConverter)FindResource("LocalizedDateTimeConverter")));
				createdLabel.TextColor = (Color)FindResource("DarkGreyText");
				layout.Children.Add(createdLabel);

				var textLabel = new Label {
					FontSize = 14.0,
					MaxLines = 10,
					Style = (Style)FindResource("RegularLabelStyle")
				};
				textLabel.SetBinding(Label.TextProperty, new Binding(nameof(DutyNote.Text)));
				layout.Children.Add(textLabel);

				return layout;
			}

			object FindResource(string key) {
				if (parentValues != null) {
					foreach (var parent in parentValues) {
						// Providers whose resources were never created are skipped, and the first
						// match in parentValues order wins.
						if (parent is IResourcesProvider provider && provider.IsResourcesCreated && provider.Resources.TryGetValue(key, out var value))
							return value;
					}
				}
				var application = Application.Current;
				if (application != null && ((IResourcesProvider)application).IsResourcesCreated && application.Resources.TryGetValue(key, out var applicationValue))
					return applicationValue;
				// A missing key throws instead of returning null.
				throw new KeyNotFoundException($"StaticResource not found for key {key}");
			}
		}
	}
}
