/*
 * Tests the add-allowance screen with its real presenter and navigator, with only the roster
 * mapper and an error popup registered beside it. OpenAsync navigates in with one units-based rate
 * and one reason. It then calls OnNavigatedTo a second time to hand the screen its chosen rate,
 * and the first test gives the reason the same way. A units value out of range shows an error
 * popup on the Rg.Plugins popup stack and leaves the page in place. A valid one goes back to the
 * host carrying an AllowanceModel.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Mappers.Implementations;
using Loop.Core.Roster.Models.Common;
using Loop.Framework.Core.Navigation;
using Loop.Presentation;
using Loop.Presentation.Common.Popups;
using Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.AddAllowance;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Forms;
using Xunit;
using PopupStack = Rg.Plugins.Popup.Services.PopupNavigation;

namespace Loop.Tests.Presentation
{
    [Collection(nameof(PresentationApp))]
    public class AddAllowanceTests
    {
        /// <summary>
        /// Units are bounded from 1 to 3, and the error popup reports this range as "1 - 3".
        /// </summary>
        private static readonly AllowanceRate UnitsRate = new AllowanceRate { Id = 4, Code = "CALL", IsEnteredInUnits = true, MinUnits = 1, MaxUnits = 3 };
        private static readonly AllowanceReason Reason = new AllowanceReason { Id = 9, Name = "Cover" };

        /// <summary>
        /// Each test builds its own app with only these services and screens.
        /// </summary>
        private static Task<PresentationApp> StartAsync() => PresentationApp.StartAsync(services =>
        {
            services.AddSingleton<IRosterCommonMapper, RosterCommonMapper>();
            PresentationApp.AddScreen<ContentPage, AddAllowanceViewModel, IAddAllowancePresenter, AddAllowancePresenter, IAddAllowanceNavigator, AddAllowanceNavigator>(services, NavigationRoutes.AddAllowance);
            PresentationApp.AddScreen<PresentationApp.Popup, ErrorMessagePopupViewModel, IErrorMessagePopupPresenter, ErrorMessagePopupPresenter, IErrorMessagePopupNavigator, ErrorMessagePopupNavigator>(services, "ErrorMessagePopup");
        });

        private static async Task<AddAllowanceViewModel> OpenAsync(PresentationApp app, bool areReasonsVisible)
        {
            await app.NavigateAsync(NavigationRoutes.AddAllowance, new NavigationParameters
            {
                { NavigationParameterKeys.AllowanceRates, new List<AllowanceRate> { UnitsRate } },
                { NavigationParameterKeys.AllowanceReasons, new List<AllowanceReason> { Reason } },
                { NavigationParameterKeys.AreAllowanceReasonsVisible, areReasonsVisible },
                { NavigationParameterKeys.EditAllowance, null }
            });
            var viewModel = (AddAllowanceViewModel)app.CurrentViewModel;
            // The chosen rate arrives through a direct second OnNavigatedTo call rather than
            // through navigation.
            viewModel.OnNavigatedTo(new NavigationParameters { { NavigationParameterKeys.AllowanceRate, UnitsRate } });
            return viewModel;
        }

        [Fact]
        public async Task An_amount_outside_the_rates_bounds_is_refused_and_one_inside_goes_back_as_a_manual_entry()
        {
            var app = await StartAsync();
            var viewModel = await OpenAsync(app, areReasonsVisible: true);

            // While reasons are visible, a units value alone doesn't enable adding; a reason has
            // to be chosen as well.
            viewModel.Units = 2;
            Assert.False(viewModel.CanAddAllowance);
            viewModel.OnNavigatedTo(new NavigationParameters { { NavigationParameterKeys.AllowanceReason, Reason } });
            Assert.True(viewModel.CanAddAllowance);

            // 5 is above MaxUnits 3, so adding shows the error popup with the range and stays on
            // this page.
            viewModel.Units = 5;
            await app.OnMainThread(() => viewModel.AddAllowanceAsync());

            var error = Assert.IsType<ErrorMessagePopupViewModel>(PopupStack.Instance.PopupStack.Single().BindingContext);
            Assert.Equal("1 - 3", error.Message);
            Assert.Same(viewModel, app.CurrentPage.BindingContext);
            // The popup stack is emptied so that the next attempt, and the Single() check in later
            // tests, start from nothing.
            await app.OnMainThread(() => PopupStack.Instance.PopAllAsync());

            viewModel.Units = 3;
            await app.OnMainThread(() => viewModel.AddAllowanceAsync());

            var allowance = app.HostViewModel.LastParameters.GetValue<AllowanceModel>(NavigationParameterKeys.Allowance);
            // The allowance handed back holds rate 4, reason 9, 3 units, ManuallyEntered true and
            // a Duration of "0".
            Assert.Equal((4, 9, 3m, true, "0"), (allowance.WorkRateID, allowance.ReasonID, allowance.Units.Value, allowance.ManuallyEntered, allowance.Duration));
        }

        [Fact]
        public async Task Without_reasons_to_give_a_rate_and_an_amount_are_enough()
        {
            var app = await StartAsync();
            // Without visible reasons, 1 unit, the minimum, together with the rate is enough to
            // allow adding.
            var viewModel = await OpenAsync(app, areReasonsVisible: false);

            viewModel.Units = 1;

            Assert.True(viewModel.CanAddAllowance);
        }
    }
}
