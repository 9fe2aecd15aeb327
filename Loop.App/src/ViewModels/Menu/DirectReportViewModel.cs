/*
 * Supplies the send step for BaseReportViewModel. It passes the text, already checked and trimmed,
 * to the abuse report service's ContactStaffAsync with no images. The token is the one the base
 * class registers under the name SendAsync.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.AbuseReporting;
using Loop.Core.Social.Dto;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Menu
{
    /// <summary>
    /// A report sent in the user's name to the staff who handle reports.
    /// </summary>
    public class DirectReportViewModel : BaseReportViewModel
    {
        private readonly IAbuseReportService _abuseReportService;

        public DirectReportViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPopupNavigationService popupNavigationService,
            IAbuseReportService abuseReportService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager, popupNavigationService)
        {
            _abuseReportService = abuseReportService;
            Title = localizationService.Translate("DirectReport");
        }

        protected override async Task<CommandResult> SendAsync(string text)
        {
            var result = await _abuseReportService.ContactStaffAsync(text, Enumerable.Empty<MessageImage>(), GetCancellationToken(nameof(SendAsync)));
            // The service's result is turned into a CommandResult. Success gives a bare successful
            // one, and failure carries over the errors and exception that the base class shows in
            // the error popup.
            return result.IsSuccess ? new CommandResult { IsSuccess = true } : new CommandResult(result.Errors, result.Exception);
        }
    }
}
