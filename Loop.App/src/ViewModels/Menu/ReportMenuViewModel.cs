using Loop.App.Mvvm;
using Loop.Core.Abstractions;
using Loop.Core.Users;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Menu
{
    /// <summary>
    /// The ways to report: anonymously, where the user's organisations allow it, and directly to
    /// the staff who handle reports.
    /// </summary>
    public class ReportMenuViewModel : BaseViewModel
    {
        public ReportMenuViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IUserContext userContext)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            Title = localizationService.Translate("Report");
            CanReportAnonymously = userContext.AnonymousReportingEnabled;
        }

        public bool CanReportAnonymously { get; }
    }
}
