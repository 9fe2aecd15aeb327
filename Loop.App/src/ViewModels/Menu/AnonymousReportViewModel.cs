/*
 * Supplies the send step for the report screen in BaseReportViewModel. The text it is handed has
 * already been checked for blanks and for a connection, and trimmed. That text goes to the
 * anonymous report service, whose CommandResult is returned unchanged.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Reporting.Anonymous;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Menu
{
    /// <summary>
    /// A report sent without the user's name.
    /// </summary>
    public class AnonymousReportViewModel : BaseReportViewModel
    {
        private readonly IAnonymousReportService _anonymousReportService;

        public AnonymousReportViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPopupNavigationService popupNavigationService,
            IAnonymousReportService anonymousReportService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager, popupNavigationService)
        {
            _anonymousReportService = anonymousReportService;
            Title = localizationService.Translate("AnonymousReport");
        }

        protected override Task<CommandResult> SendAsync(string text)
        {
            // No images are attached. The token is the one BaseReportViewModel registers under the
            // name SendAsync, which this override shares.
            return _anonymousReportService.Send(text, Enumerable.Empty<MessageImage>(), GetCancellationToken(nameof(SendAsync)));
        }
    }
}
