/*
 * Declares two asynchronous calls that set the platform window background to a default state or a
 * loading state.
 */
using System.Threading.Tasks;

namespace Loop.App.Services
{
    public interface IPlatformWindowManager
    {
        Task SetDefaultWindowBackgroundAsync();

        Task SetLoadingWindowBackgroundAsync();
    }
}
