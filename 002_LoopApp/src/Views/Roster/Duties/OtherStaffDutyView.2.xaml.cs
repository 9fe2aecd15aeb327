using System.Collections.Generic;
using System.Xml.Serialization;
using Loop.Core.Roster.Models.RequestDuty;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Loop.Framework.Core.Services.Http;
using Loop.Core.Roster.Models.Duties;
using Loop.App.Controls;
using Loop.App.Utilities.Symbols;
using Loop.Framework.Core.Common;
using Loop.App.Utilities.Filter;
using Loop.Core.Roster.Models.DutySites;
using Loop.Core.Roster.Models.ActivityProfile;

namespace Loop.App.Views.Roster.Duties
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OtherStaffDutyView : ContentView
    {
        /// <summary>
        /// Each item gets its own new Frame and Label from this factory, so no view instance is
        /// shared between rows.
        /// </summary>
        DataTemplate LoadDataTemplate() => new DataTemplate(() =>
        {
            // The resource cast throws if "DisabledGray" is missing or is not a Color. Padding
            // values list left, top, right, bottom, so Android gets 3 extra units at the bottom
            // only.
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

            // The path is resolved against each item's BindingContext. An item without FullName
            // leaves the label empty rather than throwing.
            frame.Content.SetBinding(Label.TextProperty, "FullName");

            return frame;
        });
    }
}
