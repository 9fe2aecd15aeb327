using System.Linq;
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.App.ViewModels.Menu;
using Loop.Tests.Presentation;
using Xunit;

namespace Loop.Tests.People
{
    [Collection(nameof(PresentationApp))]
    public class MenuTests
    {
        [Fact]
        public async Task UsefulLinksShowTheOrganisationsLinks()
        {
            var app = await PeopleApp.StartAsync();

            var links = await app.OpenAsync<UsefulLinksViewModel>(NavigationRoutes.UsefulLinks);
            await AuthHost_Until(() => links.Links.Any());

            var group = Assert.Single(links.Links);
            Assert.Equal("Riverside Health Trust", group.Title);
            Assert.Equal(new[] { "Staff handbook", "Occupational health" }, group.Select(x => x.Text));
        }

        private static Task AuthHost_Until(System.Func<bool> done) => Loop.Tests.Auth.AuthHost.UntilAsync(done);
    }
}
