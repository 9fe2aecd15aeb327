using System.Threading.Tasks;

namespace Loop.Core.Application.Utilities
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Runs the task on without awaiting it, as the framework's SafeFireAndForget does.
        /// </summary>
        public static void SafeFireAndForget(this Task task) => Loop.Framework.Core.Extensions.TaskExtensions.SafeFireAndForget(task);
    }
}
