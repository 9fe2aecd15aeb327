/*
 * Builds in-code DataTemplates for duty icon keys: one shows only the icon, the other shows the
 * icon beside its key text. Both bind to IconKey's Icon and Key properties and take their styles
 * from FindStyle, which checks this view's resources before the application's.
 */
namespace Loop.App.Views.CallOuts;

using CountryData.Standard;
using FFImageLoading.Forms;
using Loop.App.Pages;
using Loop.App.Services;
using Loop.Core;
using Loop.Core.Roster.Models.Duties;
using Microsoft.Extensions.Logging;
using Models.Duties;
using Utilities;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

public partial class OnCallDutyView : ContentView
{
	/// <summary>
	/// Template showing only the icon of a duty icon key.
	/// </summary>
	internal DataTemplate CreateDutyIconTemplate()
	{
		// The factory runs once for each item the template displays, so each item gets its own
		// label bound to its own BindingContext.
		return new DataTemplate(() =>
		{
			var iconLabel = new Label { Style = FindStyle("DutyIconStyle") };
			iconLabel.SetBinding(Label.TextProperty, nameof(IconKey.Icon));
			return iconLabel;
		});
	}

	/// <summary>
	/// Template showing the icon of a duty icon key next to its description.
	/// </summary>
	internal DataTemplate CreateDutyIconKeyTemplate()
	{
		return new DataTemplate(() =>
		{
			var row = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Orientation = StackOrientation.Horizontal
			};

			var iconLabel = new Label { Style = FindStyle("DutyIconStyle") };
			iconLabel.SetBinding(Label.TextProperty, nameof(IconKey.Icon));
			// The icon is added before the key label, so it appears on the left in the horizontal
			// row.
			row.Children.Add(iconLabel);

			var keyLabel = new Label { Style = FindStyle("ExpandedContentLeftLabelStyle") };
			keyLabel.SetBinding(Label.TextProperty, nameof(IconKey.Key));
			row.Children.Add(keyLabel);

			return row;
		});
	}

	private Style FindStyle(string key)
	{
		// A style defined on this view overrides an application-wide style with the same key.
		if (Resources != null && Resources.TryGetValue(key, out var value))
		{
			return (Style)value;
		}

		return (Style)Application.Current.Resources[key];
	}

	/// <summary>
	/// Currently adds no behaviour beyond the base view's handling.
	/// </summary>
	protected override async void OnPropertyChanged(string propertyName = null)
	{
		base.OnPropertyChanged(propertyName);
	}
}
