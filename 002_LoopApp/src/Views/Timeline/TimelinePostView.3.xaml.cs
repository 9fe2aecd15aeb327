using FFImageLoading.Forms;
using Loop.Core.Social.Media;
using Xamarin.Forms;

namespace Loop.App.Views.Timeline
{
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Views/Timeline/TimelinePostView.xaml")]
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class TimelinePostView : global::Xamarin.Forms.ContentView
    {
        private DataTemplate CreateMediaImageTemplate()
        {
            return new DataTemplate(() =>
            {
                var image = new CachedImage
                {
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 210d
                };

                // Path "." binds the whole media item, which the converter turns into an image
                // source.
                var sourceBinding = new Binding(".", BindingMode.OneWay, (IValueConverter)FindStaticResource("MediaAssetToImageSourceConverter"));
                image.SetBinding(CachedImage.SourceProperty, sourceBinding);

                var tapGesture = new TapGestureRecognizer();
                // Source is the named control, not the template item, because each image's
                // BindingContext is a single media asset and has no ShowImagesCommand.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ShowImagesCommand", source: TimelinePostViewControl));
                // The parameter comes from the control's context, so every image in one post
                // passes the same FeedImageSelectInfo.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("BindingContext.FeedImageSelectInfo", source: TimelinePostViewControl));
                image.GestureRecognizers.Add(tapGesture);

                return image;
            });
        }

        /// <summary>
        /// Searches from this view outward through its parents, so the nearest dictionary defining
        /// the key wins, then falls back to application resources; returns null when the key is
        /// found nowhere.
        /// </summary>
        private object FindStaticResource(string key)
        {
            for (Element element = this; element != null; element = element.Parent)
            {
                if (element is VisualElement visual && visual.Resources != null && visual.Resources.TryGetValue(key, out var value))
                {
                    return value;
                }
            }

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
            {
                return appValue;
            }

            return null;
        }
    }
}
