/*
 * Contract that runs a remote or local command delegate and wraps its outcome in a CommandResult,
 * with helpers that convert between typed and untyped results.
 */
using System;
using System.Threading.Tasks;

namespace Loop.Core.RequestHandlers
{
    public interface ICommandHandler
    {
        Task<CommandResult<T>> HandleRemoteCommandAsync<T>(Func<Task<T>> request);
        Task<CommandResult> HandleRemoteCommandAsync(Func<Task> request);
        Task<CommandResult<T>> HandleLocalCommandAsync<T>(Func<Task<T>> request);
        Task<CommandResult> HandleLocalCommandAsync(Func<Task> request);
        CommandResult<TTo> FromResult<TFrom, TTo>(CommandResult<TFrom> result);
        CommandResult<T> FromResult<T>(T data);
        CommandResult FromResult<T>(CommandResult<T> commandResult);
    }
}
