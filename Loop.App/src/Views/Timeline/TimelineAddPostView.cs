/*
 * Builds a horizontal row of avatar, initials, a tappable placeholder and a gallery button. Every
 * inner binding names this view as its source, so the children follow the view's own bindable
 * properties rather than its binding context, and a host supplies them by setting or binding those
 * properties. HasImage decides whether the picture or the initials show.
 */
using System.Windows.Input;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using Loop.App.Views.Users;
using Xamarin.Forms;

namespace Loop.App.Views.Timeline
{
    /// <summary>
    /// The "write a post" row above a timeline: the user's picture (or initials), the placeholder
    /// that starts a post (CustomActionCommand) and a picture button that starts one from the
    /// gallery (OpenGalleryCommand).
    /// </summary>
    public class TimelineAddPostView : ContentView
    {
        /// <summary>
        /// None of these properties has a change callback; the children pick up new values only
        /// through the bindings made in the constructor.
        /// </summary>
        public static readonly BindableProperty CustomActionCommandProperty = BindableProperty.Create(nameof(CustomActionCommand), typeof(ICommand), typeof(TimelineAddPostView));
        public static readonly BindableProperty OpenGalleryCommandProperty = BindableProperty.Create(nameof(OpenGalleryCommand), typeof(ICommand), typeof(TimelineAddPostView));
        public static readonly BindableProperty DisplayNameProperty = BindableProperty.Create(nameof(DisplayName), typeof(string), typeof(TimelineAddPostView));
        public static readonly BindableProperty HasImageProperty = BindableProperty.Create(nameof(HasImage), typeof(bool), typeof(TimelineAddPostView));
        public static readonly BindableProperty ImageUrlProperty = BindableProperty.Create(nameof(ImageUrl), typeof(string), typeof(TimelineAddPostView));
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(TimelineAddPostView));

        public TimelineAddPostView()
        {
            var avatar = new CachedImage { HeightRequest = 40, WidthRequest = 40 };
            // Crops the loaded picture to a circle.
            avatar.Transformations.Add(new CircleTransformation());
            avatar.SetBinding(CachedImage.SourceProperty, new Binding(nameof(ImageUrl), source: this));
            avatar.SetBinding(IsVisibleProperty, new Binding(nameof(HasImage), source: this));

            var initials = new UserInitialsView { HeightRequest = 40, WidthRequest = 40 };
            initials.SetBinding(UserInitialsView.FullNameProperty, new Binding(nameof(DisplayName), source: this));
            // Visibility comes from HasImage through InverseBoolConverter, so the initials take
            // the picture's 40 by 40 slot. HasImage defaults to false.
            initials.SetBinding(IsVisibleProperty, new Binding(nameof(HasImage), source: this, converter: new Converters.InverseBoolConverter()));

            // FillAndExpand lets the placeholder take the remaining width, which keeps the gallery
            // button at the row's end.
            var placeholder = new Label { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Center };
            placeholder.SetBinding(Label.TextProperty, new Binding(nameof(Placeholder), source: this));
            var tap = new TapGestureRecognizer();
            // No command parameter is bound, so the command runs with a null parameter.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(CustomActionCommand), source: this));
            placeholder.GestureRecognizers.Add(tap);

            var gallery = new ImageButton { BackgroundColor = Color.Transparent, HeightRequest = 28, WidthRequest = 28 };
            // A dynamic resource, so the icon follows changes to the Camera resource wherever it
            // is defined.
            gallery.SetDynamicResource(ImageButton.SourceProperty, "Camera");
            // Like the placeholder tap, the button runs its command without a parameter.
            gallery.SetBinding(ImageButton.CommandProperty, new Binding(nameof(OpenGalleryCommand), source: this));

            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 10,
                Children = { avatar, initials, placeholder, gallery }
            };
        }

        public ICommand CustomActionCommand
        {
            get => (ICommand)GetValue(CustomActionCommandProperty);
            set => SetValue(CustomActionCommandProperty, value);
        }

        public ICommand OpenGalleryCommand
        {
            get => (ICommand)GetValue(OpenGalleryCommandProperty);
            set => SetValue(OpenGalleryCommandProperty, value);
        }

        public string DisplayName
        {
            get => (string)GetValue(DisplayNameProperty);
            set => SetValue(DisplayNameProperty, value);
        }

        public bool HasImage
        {
            get => (bool)GetValue(HasImageProperty);
            set => SetValue(HasImageProperty, value);
        }

        public string ImageUrl
        {
            get => (string)GetValue(ImageUrlProperty);
            set => SetValue(ImageUrlProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }
    }
}
