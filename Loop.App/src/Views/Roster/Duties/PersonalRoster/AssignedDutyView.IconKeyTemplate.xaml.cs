/*
 * Builds the data template for a duty card's icon key row: a horizontal stack with an icon label,
 * styled by a converter on DutyIcon and showing Icon, followed by a label showing Key. Resources
 * come through a lookup delegate; the instance overload passes one that searches the element tree,
 * then application resources, and throws if the key is absent.
 */
using System;
using System.Collections.Generic;
using Loop.Core.Roster.Models.Duties;
using Xamarin.Forms;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
	public partial class AssignedDutyView : ContentView
	{
		private DataTemplate CreateIconKeyTemplate() => CreateIconKeyTemplate(FindStaticResource);

		/// <summary>
		/// The icon key row of a duty card; the other cards build theirs with their own resource
		/// lookup.
		/// </summary>
		internal static DataTemplate CreateIconKeyTemplate(Func<string, object> findStaticResource)
		{
			// The lookups run each time the template creates content, so a missing key throws
			// then, not when the template is built.
			return new DataTemplate(() =>
			{
				StackLayout stackLayout = new StackLayout
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					Orientation = StackOrientation.Horizontal
				};

				Label dutyIconLabel = new Label();
				dutyIconLabel.SetBinding(VisualElement.StyleProperty, new Binding("DutyIcon", converter: (IValueConverter)findStaticResource("DutyIconStyleConverter")));
				dutyIconLabel.SetBinding(Label.TextProperty, new Binding("Icon"));
				stackLayout.Children.Add(dutyIconLabel);

				Label expandedContentLeftLabel = new Label
				{
					Style = (Style)findStaticResource("ExpandedContentLeftLabelStyle")
				};
				expandedContentLeftLabel.SetBinding(Label.TextProperty, new Binding("Key"));
				stackLayout.Children.Add(expandedContentLeftLabel);

				return stackLayout;
			});
		}

		private object FindStaticResource(string key)
		{
			// The nearest element wins, so a key defined on this view shadows the same key on its
			// ancestors.
			for (Element element = this; element != null; element = element.Parent)
			{
				if (element is VisualElement visualElement && visualElement.Resources != null && visualElement.Resources.TryGetValue(key, out object value))
				{
					return value;
				}
			}

			if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out object applicationValue))
			{
				return applicationValue;
			}

			throw new KeyNotFoundException("StaticResource not found for key " + key);
		}
	}
}
