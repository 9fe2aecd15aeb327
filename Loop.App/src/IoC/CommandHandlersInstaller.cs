/*
 * Registers the two account-deletion command handlers as transient services, so the container
 * creates a new handler instance for each resolution of their interfaces.
 */
using Microsoft.Extensions.DependencyInjection;
using Loop.Core.Application.Commands.DeleteAccount.CanDeleteAccount;
using Loop.Core.Application.Commands.DeleteAccount.DeleteAccount;

namespace Loop.App.IoC
{
    public static class CommandHandlersInstaller
    {
        public static void ConfigureCommandHandlers(this IServiceCollection services)
        {
            services.AddTransient<ICanDeleteAccountCommandHandler, CanDeleteAccountCommandHandler>();
            services.AddTransient<IDeleteAccountCommandHandler, DeleteAccountCommandHandler>();
        }
    }
}
