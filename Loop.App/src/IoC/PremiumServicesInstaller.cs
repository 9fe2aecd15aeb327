/*
 * Registers link preview, useful links, survey and poll services and mappers in the dependency
 * injection container through one extension method on IServiceCollection.
 */
using Loop.App.Models.Messages.Mappers;
using Loop.Core.Social.Premium.Mappers;
using Loop.Core.Social.Premium.Services;
using Loop.Core.Social.Premium.Services.Implementations;
using Loop.Core.Social.UsefulLinks;
using Microsoft.Extensions.DependencyInjection;

namespace Loop.App.IoC
{
    public static class PremiumServicesInstaller
    {
        public static void ConfigurePremiumServices(this IServiceCollection services)
        {
            // Transient, so each resolution gets a new LinkPreviewService; the registrations below
            // are singletons shared for the container's lifetime.
            services.AddTransient<ILinkPreviewService, LinkPreviewService>();

            services.AddSingleton<IUsefulLinksService, UsefulLinksService>();

            services.AddSingleton<ISurveysService, SurveysService>();
            services.AddSingleton<ISurveyMapper, SurveyMapper>();

            services.AddSingleton<IPollMapper, PollMapper>();
        }
    }
}
