/*
 * Lays out a person's row horizontally: a cached picture, an initials badge and a name label, all
 * bound to the binding context. HasImage drives the picture's visibility directly and the badge's
 * visibility through InverseBoolConverter, and both take the same 40 by 40 slot.
 */
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace Loop.App.Views.Users
{
    /// <summary>
    /// A person in a list: their picture, or their initials without one, and their name, bound to
    /// the person's Name, ImageUrl and HasImage.
    /// </summary>
    public class UserSummaryView : ContentView
    {
        public UserSummaryView()
        {
            var avatar = new CachedImage { HeightRequest = 40, WidthRequest = 40, Aspect = Aspect.AspectFill };
            // CachedImage from FFImageLoading loads the picture from ImageUrl and caches the
            // download.
            avatar.SetBinding(CachedImage.SourceProperty, "ImageUrl");
            avatar.SetBinding(IsVisibleProperty, "HasImage");

            var initials = new UserInitialsView { HeightRequest = 40, WidthRequest = 40 };
            // The badge works out its initials from the same Name that the label shows.
            initials.SetBinding(UserInitialsView.FullNameProperty, "Name");
            initials.SetBinding(IsVisibleProperty, "HasImage", converter: new Converters.InverseBoolConverter());

            var name = new Label { VerticalTextAlignment = TextAlignment.Center, FontSize = 14 };
            name.SetDynamicResource(Label.FontFamilyProperty, "InterSemiBold");
            name.SetDynamicResource(Label.TextColorProperty, "BlackColor");
            name.SetBinding(Label.TextProperty, "Name");

            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 12,
                Padding = new Thickness(16, 8),
                Children = { avatar, initials, name }
            };
        }
    }
}
