/*
 * Sends an abuse report for a person or for a piece of content, using the kind and id read from
 * the navigation parameters on a fresh navigation. For a person, SendAsync reports straight away.
 * For any other kind, DescribeAsync first fetches a description of the content so its author id
 * can go with the report. A failed lookup, or one with no data, is returned as the result and
 * nothing is sent.
 */
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.App.ViewModels.Menu;
using Loop.Core.Abstractions;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.AbuseReporting;
using Loop.Core.Social.Dto;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Reports
{
    /// <summary>
    /// Reports a person, or a post or comment (ReportTypeKey, with its id under ReportId): a person
    /// is reported by their profile, a post or comment with its author, looked up first.
    /// </summary>
    public class ReportUserViewModel : BaseReportViewModel
    {
        private readonly IAbuseReportService _abuseReportService;
        private AbuseReportType _reportType;
        private int _reportId;

        public ReportUserViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPopupNavigationService popupNavigationService,
            IAbuseReportService abuseReportService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager, popupNavigationService)
        {
            _abuseReportService = abuseReportService;
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Kind and id are read only on a fresh navigation, so coming back to this screen keeps
            // the values already set.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                _reportType = parameters.GetValue<AbuseReportType>(NavigationParameterKeys.ReportTypeKey);
                _reportId = parameters.GetValue<int>(NavigationParameterKeys.ReportId);
                Title = LocalizationService.Translate(_reportType == AbuseReportType.User ? "ReportConnections" : "ReportPost");
            }

            base.OnNavigatedTo(parameters);
        }

        protected override async Task<CommandResult> SendAsync(string text)
        {
            var token = GetCancellationToken(nameof(SendAsync));
            // A person needs no lookup, so this branch returns before DescribeAsync, and
            // DescribeAsync never sees the User type.
            if (_reportType == AbuseReportType.User)
            {
                return await _abuseReportService.ReportUserAsync(text, _reportId, token);
            }

            var description = await DescribeAsync(token);
            if (!description.IsSuccess || description.Data == null)
            {
                // The lookup's errors and exception are carried into the returned CommandResult,
                // so the caller learns why no author could be found.
                return new CommandResult(description.Errors, description.Exception);
            }

            return await _abuseReportService.ReportPostAsync(text, _reportId, description.Data.AuthorId, _reportType, token);
        }

        /// <summary>
        /// Chooses the description call from the report type. Each comment and post type has its
        /// own call, and PagePost falls to the default case.
        /// </summary>
        private Task<QueryResult<AbuseReportingDescriptionDto>> DescribeAsync(System.Threading.CancellationToken token)
        {
            switch (_reportType)
            {
                case AbuseReportType.ProfilePost:
                    return _abuseReportService.GetProfilePostDescriptionAsync(_reportId, token);
                case AbuseReportType.ProfilePostComment:
                    return _abuseReportService.GetProfilePostCommentDescriptionAsync(_reportId, token);
                case AbuseReportType.GroupPost:
                    return _abuseReportService.GetGroupPostDescriptionAsync(_reportId, token);
                case AbuseReportType.GroupPostComment:
                    return _abuseReportService.GetGroupPostCommentDescriptionAsync(_reportId, token);
                case AbuseReportType.PagePostComment:
                    return _abuseReportService.GetPagePostCommentDescriptionAsync(_reportId, token);
                // Any type not matched above, PagePost included, asks for a page post description.
                default:
                    return _abuseReportService.GetPagePostDescriptionAsync(_reportId, token);
            }
        }
    }
}
