/*
 * Declares calls that open the Android or iOS native map for an address string, plus a
 * getting-there call that takes a roster item.
 */
using System.Threading.Tasks;
using Loop.Core.Roster.Models.Common;

namespace Loop.App.Services
{
    public interface IMapsService
    {
        Task OpenAndroidNativeMap(string address);

        Task OpenIosNativeMap(string address);

        Task GettingThereAsync(IRosterItem rosterItem);
    }
}
