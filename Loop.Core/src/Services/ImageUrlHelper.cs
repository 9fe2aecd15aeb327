/*
 * Turns an image reference, numeric or text, into a URL under the configured social API base.
 * Blank references give null, and references already starting with that base come back unchanged.
 */
using System;
using Loop.Core.Abstractions;

namespace Loop.Core.Services
{
    public class ImageUrlHelper : IImageUrlHelper
    {
        private readonly IAppConfiguration _appConfiguration;

        public ImageUrlHelper(IAppConfiguration appConfiguration)
        {
            _appConfiguration = appConfiguration;
        }

        public string GetSocialImageUrl(int imageReference)
        {
            return this.GetSocialImageUrl(imageReference.ToString());
        }

        public string GetSocialImageUrl(string imageReference)
        {
            if (String.IsNullOrWhiteSpace(imageReference))
            {
                return null;
            }

            if (imageReference.StartsWith(this._appConfiguration.Api.SocialApi))
            {
                return imageReference;
            }

            // The base is joined directly, so it needs a trailing separator for "images/" to form
            // a path.
            return this._appConfiguration.Api.SocialApi + "images/" + imageReference;
        }
    }
}
