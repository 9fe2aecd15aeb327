using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Loop.Framework.Essentials
{
    /// <summary>
    /// Injectable form of the Xamarin.Essentials FilePicker API.
    /// </summary>
    public interface IFilePicker
    {
        Task<FileResult> PickAsync(PickOptions options);
        Task<IEnumerable<FileResult>> PickMultipleAsync(PickOptions options);
    }
}
