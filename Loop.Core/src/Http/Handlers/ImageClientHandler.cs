/*
 * A terminal handler for image requests that decompresses gzip and deflate responses and keeps
 * cookies between requests in its own container.
 */
using System.Net;
using System.Net.Http;

namespace Loop.Core.Http.Handlers
{
    public class ImageClientHandler : HttpClientHandler
    {
        public ImageClientHandler()
        {
            AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip;
            CookieContainer = new CookieContainer();
            UseCookies = true;
        }
    }
}
