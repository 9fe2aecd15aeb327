/*
 * Builds the template for icon-key rows: each item's Icon and Key bind to two side-by-side labels,
 * styled from resources found on this view or else the application.
 */
using Loop.Core.Roster.Models.Duties;
using Xamarin.Forms;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
	public partial class NonEffectiveDutyView : ContentView
	{
		private DataTemplate CreateIconKeyTemplate()
		{
			// Runs per templated item, giving each row fresh labels.
			return new DataTemplate(() =>
			{
				var stackLayout = new StackLayout
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					Orientation = StackOrientation.Horizontal
				};

				var iconLabel = new Label
				{
					Style = FindTemplateStyle("DutyIconStyle")
				};
				iconLabel.SetBinding(Label.TextProperty, nameof(IconKey.Icon));
				stackLayout.Children.Add(iconLabel);

				var keyLabel = new Label
				{
					Style = FindTemplateStyle("ExpandedContentLeftLabelStyle")
				};
				keyLabel.SetBinding(Label.TextProperty, nameof(IconKey.Key));
				stackLayout.Children.Add(keyLabel);

				return stackLayout;
			});
		}

		private Style FindTemplateStyle(string key)
		{
			// View resources take precedence; a found key whose value isn't a Style returns null
			// without trying the application.
			if (Resources != null && Resources.TryGetValue(key, out var value))
			{
				return value as Style;
			}
			if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
			{
				return appValue as Style;
			}
			return null;
		}
	}
}
