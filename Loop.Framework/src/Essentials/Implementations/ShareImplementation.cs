/*
 * Forwards the framework IShare requests to the static Xamarin.Essentials Share class. Text can be
 * shared as a plain string, a string with a title or a ShareTextRequest, and files as single or
 * multiple file requests.
 */
using Xamarin.Essentials;
using IEssentialsShare = Loop.Framework.Essentials.IShare;
using Share = Xamarin.Essentials.Share;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Loop.Framework.Essentials.Implementations
{
    public class ShareImplementation : IEssentialsShare
    {
        [Preserve(Conditional = true)]
        public ShareImplementation() { }

        Task IEssentialsShare.RequestAsync(string text)
            => Share.RequestAsync(text);
        /// <summary>
        /// The title goes straight to the library, and no default is put in its place when it is
        /// null.
        /// </summary>
        Task IEssentialsShare.RequestAsync(string text, string title)
            => Share.RequestAsync(text, title);
        Task IEssentialsShare.RequestAsync(ShareTextRequest request)
            => Share.RequestAsync(request);
        Task IEssentialsShare.RequestAsync(ShareFileRequest request)
            => Share.RequestAsync(request);
        Task IEssentialsShare.RequestAsync(ShareMultipleFilesRequest request)
            => Share.RequestAsync(request);
    }
}
