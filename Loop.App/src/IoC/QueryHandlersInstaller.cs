/*
 * Extension method for the service collection that registers no query handlers.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Loop.App.IoC
{
    public static class QueryHandlersInstaller
    {
        public static void ConfigureQueryHandlers(this IServiceCollection services)
        {
        }
    }
}
