/*
 * A XAML markup extension that turns an embedded resource name into an ImageSource from this
 * assembly. Each result is kept per name in a static cache that every instance shares and that is
 * never cleared.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Utilities
{
    /// <summary>
    /// Lets XAML give the resource name as the element's content instead of as a named Source
    /// attribute.
    /// </summary>
    [ContentProperty(nameof(Source))]
    public class ImageResourceExtension : IMarkupExtension
    {
        public string Source { get; set; }

        private static readonly Dictionary<string, ImageSource> Cache = new Dictionary<string, ImageSource>();

        public static ImageSource GetImageSource(string value)
        {
            // Null is returned before the lookup because Dictionary rejects a null key.
            if (value == null)
            {
                return null;
            }

            if (Cache.TryGetValue(value, out var imageSource))
            {
                return imageSource;
            }

            imageSource = ImageSource.FromResource(value, typeof(ImageResourceExtension).GetTypeInfo().Assembly);
            Cache.Add(value, imageSource);
            return imageSource;
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Source == null)
            {
                return null;
            }

            return GetImageSource(Source);
        }
    }
}
