/*
 * Builds a data template that shows each bound item as a rounded gray pill holding one line of
 * truncated text taken from the item's FullName; the method sits in a partial view class.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace Loop.App.Views.Roster.Duties
{
    public partial class OtherStaffDutyView : ContentView
    {
        /// <summary>
        /// The lambda runs for each item the template is applied to, so every item gets its own
        /// Frame and Label rather than sharing one.
        /// </summary>
        DataTemplate LoadDataTemplate() => new DataTemplate(() =>
        {
            // The background needs a Color stored under "DisabledGray" in the application
            // resources. On Android the padding adds 3 units at the bottom; on iOS it is zero.
            var frame = new Frame
            {
                StyleId = "StaffName",
                CornerRadius = 9,
                HasShadow = false,
                HeightRequest = 25,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(0, 0, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = (Color)Application.Current.Resources["DisabledGray"],
                Padding = new OnPlatform<Thickness>
                {
                    Platforms =
                            {
                                new On { Platform = new List<string> { Device.iOS }, Value = "0" },
                                new On { Platform = new List<string> { Device.Android }, Value = "0,0,0,3" }
                            }
                },
                Content = new Label
                {
                    StyleId = "StaffLabel",
                    HorizontalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    Margin = new Thickness(20,5,20,5),
                    VerticalOptions = LayoutOptions.Center,
                    FontSize = 12d,
                    TextColor = Color.Black,
                    VerticalTextAlignment = TextAlignment.Center
                }
            };

            // The "FullName" path is resolved at runtime against each item's BindingContext.
            frame.Content.SetBinding(Label.TextProperty, "FullName");

            return frame;
        });
    }
}
