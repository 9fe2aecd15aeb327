/*
 * Resolves a localized string for XAML by looking up the Text key in the embedded resource set for
 * the current culture, falling back to the key itself, and can upper-case the result.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using Loop.Core.Social.Dto.Enum;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Utilities
{
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        private const string ResourceId = "Loop.App.Resources.AppResources";

        public string Text { get; set; }
        public TextConverterType? ConverterType { get; set; }

        /// <summary>
        /// Built on first use and shared by every instance, so the resources are loaded only once.
        /// </summary>
        private static readonly Lazy<System.Resources.ResourceManager> ResourceManager
            = new Lazy<System.Resources.ResourceManager>(()
                => new System.Resources.ResourceManager(ResourceId, typeof(TranslateExtension).GetTypeInfo().Assembly));

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Text == null)
            {
                return string.Empty;
            }

            // A key with no resource entry is shown as-is, so "Welcome" with no entry displays
            // "Welcome".
            var result = ResourceManager.Value.GetString(Text, CultureInfo.CurrentCulture) ?? Text;

            if (ConverterType != null)
            {
                // Only ToUpper changes the text; any other converter value leaves it unchanged.
                if (ConverterType == TextConverterType.ToUpper)
                {
                    result = result.ToUpper();
                }
            }

            return result;
        }
    }
}
