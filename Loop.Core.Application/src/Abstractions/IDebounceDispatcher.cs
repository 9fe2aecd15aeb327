using System;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Application.Abstractions
{
    /// <summary>
    /// Runs only the last of calls made in quick succession, after the given delay.
    /// </summary>
    public interface IDebounceDispatcher
    {
        Task DebounceAsync(Func<CancellationToken, Task> func, int milliseconds = 500);
    }
}
