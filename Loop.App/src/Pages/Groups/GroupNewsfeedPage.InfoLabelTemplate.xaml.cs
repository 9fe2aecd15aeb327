/*
 * Builds a template of small labels that show each bound item, styled from "InfoLabelStyle" looked
 * up first on the page, then the application.
 */
#pragma warning disable
using FFImageLoading.Forms;
using Loop.App.ViewModels.Groups;
using Loop.Core.Social.Groups;
using Loop.Core.Social.Timeline.Models;
using SkiaSharp;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Loop.App.Pages.Groups;
public partial class GroupNewsfeedPage : BaseContentPage
{
	private DataTemplate CreateInfoLabelTemplate()
	{
		return new DataTemplate(() =>
		{
			var label = new Label
			{
				FontSize = 12,
				Margin = new Thickness(4, 0)
			};
			label.Style = FindInfoLabelStyle();
			// The "." path binds Text to the item itself.
			label.SetBinding(Label.TextProperty, ".");
			return label;
		});
	}

	private Style FindInfoLabelStyle()
	{
		object style;
		if (Resources != null && Resources.TryGetValue("InfoLabelStyle", out style))
		{
			// A page entry under this key wins even if it is not a Style; "as" then gives null
			// without checking application resources.
			return style as Style;
		}
		if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue("InfoLabelStyle", out style))
		{
			return style as Style;
		}
		// With no style found, the label keeps only its own size and margin.
		return null;
	}
}
