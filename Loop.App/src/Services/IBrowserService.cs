using System.Threading.Tasks;

namespace Loop.App.Services
{
    /// <summary>
    /// Opens a web address in the device's browser.
    /// </summary>
    public interface IBrowserService
    {
        Task OpenAsync(string url);
    }
}
