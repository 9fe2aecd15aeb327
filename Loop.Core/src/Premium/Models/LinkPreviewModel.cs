/*
 * Bindable link preview whose four text properties are written through SetProperty, while the two
 * flags are plain auto-properties.
 */
namespace Loop.Core.Premium.Models
{
    using Loop.Framework.Core.Mvvm;

    public class LinkPreviewModel: ObservableObject
    {
        private string _title;
        private string _url;
        private string _description;
        private string _imageUrl;

        /// <summary>
        /// IsValid and IsLoaded bypass SetProperty, so setting them does not go through the
        /// change-notification path that the text properties use.
        /// </summary>
        public bool IsValid { get; set; }

        public bool IsLoaded { get; set; }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string Url
        {
            get => _url;
            set => SetProperty(ref _url, value);
        }

        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        public string ImageUrl
        {
            get => _imageUrl;
            set => SetProperty(ref _imageUrl, value);
        }
    }
}
