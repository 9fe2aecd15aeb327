/*
 * Clears local storage asynchronously, with a separate call for roster storage alone.
 */
using System.Threading.Tasks;

namespace Loop.Core.Abstractions
{
    public interface IStorageDumpService
    {
        Task ClearStorageAsync();

        Task ClearRosterStorage();
    }
}
