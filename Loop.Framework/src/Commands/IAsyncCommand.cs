using System.Windows.Input;

namespace Loop.Framework.Commands
{
    /// <summary>
    /// A command whose work is a task.
    /// </summary>
    public interface IAsyncCommand : ICommand
    {
    }

    /// <summary>
    /// A command whose work is a task that takes a parameter of type T.
    /// </summary>
    public interface IAsyncCommand<T> : ICommand
    {
    }
}
