// Stand-in for FFImageLoading.Forms' CachedImage: an Image that shows its Source, with the
// Transformations and DownsampleToViewSize that the XAML sets held as given (no bitmap is drawn
// here, so nothing applies them).
using System.Collections.Generic;
using FFImageLoading.Work;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
        public static readonly BindableProperty DownsampleToViewSizeProperty =
            BindableProperty.Create(nameof(DownsampleToViewSize), typeof(bool), typeof(CachedImage), false);

        public bool DownsampleToViewSize
        {
            get => (bool)GetValue(DownsampleToViewSizeProperty);
            set => SetValue(DownsampleToViewSizeProperty, value);
        }

        public List<ITransformation> Transformations { get; set; } = new List<ITransformation>();
    }
}
