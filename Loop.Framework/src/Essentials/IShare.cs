using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Loop.Framework.Essentials
{
    /// <summary>
    /// Injectable form of the Xamarin.Essentials Share API.
    /// </summary>
    public interface IShare
    {
        Task RequestAsync(string text);
        Task RequestAsync(string text, string title);
        Task RequestAsync(ShareTextRequest request);
        Task RequestAsync(ShareFileRequest request);
        Task RequestAsync(ShareMultipleFilesRequest request);
    }
}
