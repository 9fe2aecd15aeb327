/*
 * Extends IPagesProvider with an Initialize overload that takes a customer id.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.Pages
{
    public interface IModeratorPagesProvider : IPagesProvider
    {
        Task Initialize(int customerId, CancellationToken? cancellationToken = null);
    }
}
