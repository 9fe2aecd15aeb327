/*
 * Tests the timesheet unavailability reasons popup: the test app registers it under a name, the
 * popup navigation service opens it with a list of reasons, and tapping a reason should close it
 * and hand that reason back to the host view model. It also checks that only the chosen reason
 * ends up marked selected.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Views.Timesheets.Popups;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Framework.Core.Navigation;
using Loop.Tests.Presentation;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using PopupStack = Rg.Plugins.Popup.Services.PopupNavigation;

namespace Loop.Tests.Duties
{
    /// <summary>
    /// The unavailability reasons popup of the timesheets, opened as the add unavailability
    /// screen opens it, over the framework's navigation.
    /// </summary>
    [Collection(nameof(PresentationApp))]
    public class UnavailabilityReasonsTests
    {
        [Fact]
        public async Task ChoosingAReasonHandsItBackAsTheOnlyOneChosen()
        {
            var app = await PresentationApp.StartAsync(services =>
                PresentationApp.AddScreen<PresentationApp.Popup, UnavailabilityReasonsPopupViewModel, IUnavailabilityReasonsPopupPresenter, UnavailabilityReasonsPopupPresenter, IUnavailabilityReasonsPopupNavigator, UnavailabilityReasonsPopupNavigator>(services, "UnavailabilityReasonsPopup"));
            // Sickness starts selected, so the test can see that choosing another reason clears
            // it.
            var sick = new UnavailabilityReason { ID = 61, Name = "Sickness", IsSelected = true };
            var training = new UnavailabilityReason { ID = 62, Name = "Training" };

            await app.OnMainThread(() => app.Services.GetRequiredService<IPopupNavigationService>().NavigateAsync("UnavailabilityReasonsPopup",
                new NavigationParameters { { "UnavailabilityReasons", new List<UnavailabilityReason> { sick, training } } }));
            var popup = (UnavailabilityReasonsPopupViewModel)app.CurrentViewModel;
            // Training is passed to the command, and an empty popup stack is given as the
            // condition, so the checks below come after the popup has closed.
            await app.TapAsync(popup.SelectReasonCommand, () => PopupStack.Instance.PopupStack.Count == 0, training);

            Assert.Same(training, app.HostViewModel.LastParameters.GetValue<UnavailabilityReason>("SelectedUnavailabilityReason"));
            Assert.Equal(new[] { false, true }, popup.UnavailabilityReasons.Select(x => x.IsSelected));
        }
    }
}
