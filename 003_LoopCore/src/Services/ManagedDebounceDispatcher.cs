using System;
using System.Threading.Tasks;

namespace Loop.Core.Services
{
    /// <summary>
    /// Adapts void and Task actions to the generic dispatcher; the true result carries no meaning.
    /// </summary>
    public class ManagedDebounceDispatcher : ManagedDebounceDispatcher<bool>
    {
        public ManagedDebounceDispatcher(int interval) : base(interval)
        {
        }

        public Task DebounceAsync(Func<Task> action)
        {
            return base.DebounceAsync(async () =>
            {
                await action();
                return true;
            });
        }

        public void Debounce(Action action)
        {
            // Runs the action on a thread pool thread, and the caller does not wait for it.
            Func<Task<bool>> task = () => Task.Run(() => { action(); return true; });
            this.DebounceAsync(task);
        }
    }
}
