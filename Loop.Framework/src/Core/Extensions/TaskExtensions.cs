using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Loop.Framework.Core.Extensions
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Lets a task run on without the caller awaiting it; a fault is written to the debug log
        /// instead of being lost or crashing the process.
        /// </summary>
        public static async void SafeFireAndForget(this Task task)
        {
            try
            {
                await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Debug.WriteLine($"SafeFireAndForget: {ex}");
            }
        }
    }
}
