using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.App.ViewModels.Reports;
using Loop.Core.Services;
using Loop.Core.Social.AbuseReporting;
using Loop.Core.Social.Dto;
using Loop.Framework.Core.Navigation;
using Loop.Tests.Auth;
using Loop.Tests.CoreBase;
using Loop.Tests.CoreSocial;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Loop.Tests.App
{
    /// <summary>
    /// Reporting a post: its author is looked up first, then the report names both.
    /// </summary>
    public class ReportTests
    {
        /// <summary>
        /// Each test gets a new API host and recorder, since xUnit creates a new instance of the
        /// class for every test.
        /// </summary>
        private readonly SocialApiHost _api = new SocialApiHost();
        private readonly RecordingNavigationService _navigation = new RecordingNavigationService();

        private async Task<string> ReportGroupPostAsync()
        {
            // The recorder is passed in both places a navigation service is taken, so anything
            // either one opens lands in the same list.
            var report = new ReportUserViewModel(_navigation, new QueryHandlerTests.KeyLocalization(), new QueryHandlerTests.Online(),
                new CancellationTokenManager(), _navigation, SocialServices.Build(_api).GetRequiredService<IAbuseReportService>());
            report.OnNavigatedTo(new NavigationParameters
            {
                { NavigationParameterKeys.ReportTypeKey, AbuseReportType.GroupPost }, { NavigationParameterKeys.ReportId, 401 }
            });
            // The spaces around the text do not matter to the check below, which only looks for
            // the words inside the sent body.
            report.ReportText = " Offensive language. ";
            report.ReportCommand.Execute(null);
            // The command runs on its own, so the helper waits for the first route, giving up
            // after ten seconds in UntilAsync.
            await AuthHost.UntilAsync(() => _navigation.Opened.Count > 0);
            return _navigation.Opened.Single().Route;
        }

        [Fact]
        public async Task AReportedPostIsSentWithItsAuthor()
        {
            _api.On(HttpMethod.Get, "abusereportdescriptions/grouppost", "{\"Content\":\"A post\",\"AuthorId\":1002}");
            _api.On(HttpMethod.Post, "Safeguarding/ReportPost", "", HttpStatusCode.NoContent);

            Assert.Equal(NavigationRoutes.SendReportSuccessPopup, await ReportGroupPostAsync());
            Assert.Equal("401", _api.RequestsTo("abusereportdescriptions/grouppost").Single().Query["grouppostid"]);
            var sent = _api.RequestsTo("Safeguarding/ReportPost").Single();
            // The author id 1002 comes from the description answer and becomes the abuser id. The
            // post id 401 is the one passed to the view model on opening.
            Assert.Equal(("1002", "401", "GroupPost"), (sent.Query["abuserId"], sent.Query["postId"], sent.Query["abuseReportType"]));
            Assert.Contains("Offensive language.", sent.Body);
        }

        [Fact]
        public async Task APostWhoseAuthorIsNotFoundIsNotReported()
        {
            // No route is registered here, so the description lookup finds no author.
            Assert.Equal(NavigationRoutes.ErrorPopup, await ReportGroupPostAsync());
            Assert.Empty(_api.RequestsTo("Safeguarding/ReportPost"));
        }
    }
}
