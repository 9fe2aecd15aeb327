// Stand-in for Xamarin.Essentials (the device API): secure storage kept in a JSON file under the
// app-data folder (this machine has no key store).
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class SecureStorage
    {
        private const string FileName = "securestorage.json";

        public static Task<string> GetAsync(string key) =>
            Task.FromResult(AppData.Update(FileName, x => x.TryGetValue(key, out var value) ? value : null));

        public static Task SetAsync(string key, string value)
        {
            AppData.Update(FileName, x => x[key] = value);
            return Task.CompletedTask;
        }

        public static bool Remove(string key) => AppData.Update(FileName, x => x.Remove(key));

        public static void RemoveAll() => AppData.Update(FileName, x => { x.Clear(); return true; });
    }
}
