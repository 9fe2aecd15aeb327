/*
 * Drives the common, account and home popups through a shared AuthHost: each test opens a view
 * model with navigation parameters, runs one of its commands and then reads the parameters
 * recorded as going back or the route recorded as opened. ClosesAsync is used where the command
 * should close the popup and OpensAsync where it should navigate on. The WentBack and Opened
 * records are read in the order the commands ran. The class is in the TestDatabase collection, so
 * xUnit does not run it in parallel with the other tests that share that database.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.App.ViewModels.AccountAssociation;
using Loop.App.ViewModels.Common;
using Loop.App.ViewModels.Home.Popups;
using Loop.Core.Customers;
using Loop.Core.Features;
using Loop.Core.Social.Dto;
using Loop.Framework.Core.Navigation;
using Loop.Tests.CoreBase;
using Xunit;

namespace Loop.Tests.Auth
{
    /// <summary>
    /// The common popups hand back what their callers read; connecting to an organisation; the home
    /// popups.
    /// </summary>
    [Collection(nameof(TestDatabase))]
    public class PopupTests
    {
        /// <summary>
        /// A new host per test: xUnit builds a fresh class instance for each fact, so the
        /// navigation records start empty and Single() checks that only this test's commands
        /// navigated.
        /// </summary>
        private readonly AuthHost _host = new AuthHost();

        [Fact]
        public async Task ConfirmingAnActionHandsTheItemBackUnderTheActionsName()
        {
            var connection = new ApiConnection();
            var popup = _host.Open<ActionCancelConfirmationPopupViewModel>(new NavigationParameters
            {
                { NavigationParameterKeys.Connection, connection },
                { NavigationParameterKeys.ActionType, ConfirmationPopupActionType.UnblockConnection },
                { NavigationParameterKeys.ActionName, "Unblock" }
            });

            // The confirmed item comes back under the UnblockConnection key, which matches the
            // action type, not under the Connection key it was opened with. Assert.Same checks
            // that it is the very object passed in.
            await _host.ClosesAsync(popup.ConfirmCommand);

            Assert.Equal("Unblock", popup.ActionName);
            Assert.Same(connection, _host.Navigation.WentBack.Single().GetValue<ApiConnection>(NavigationParameterKeys.UnblockConnection));
        }

        [Fact]
        public async Task AValidationErrorGivesTheFormsDataBack()
        {
            // A plain object is enough as form data, because the popup only has to hand the same
            // reference back, which Assert.Same checks.
            var duty = new object();
            var popup = _host.Open<ValidationErrorPopUpViewModel>(new NavigationParameters
            {
                { NavigationParameterKeys.Message, "DutyCancelReasonMissing" },
                { NavigationParameterKeys.Data, duty }
            });

            await _host.ClosesAsync(popup.CloseCommand);

            Assert.Equal("DutyCancelReasonMissing", popup.Message);
            Assert.Same(duty, _host.Navigation.WentBack.Single().GetValue<object>(NavigationParameterKeys.Data));
        }

        [Fact]
        public async Task ThePickersStartFromTheCallersValuesAndHandBackThePickedOnes()
        {
            // The date picker's start value comes from a literal "Date" key, while the range
            // picker reads NavigationParameterKeys.StartTime. No end time is given, so the range's
            // end is set by hand below.
            var date = _host.Open<DatePickerPopupViewModel>(new NavigationParameters { { "Date", new DateTime(2024, 5, 1) } });
            var range = _host.Open<TimeRangePickerPopupViewModel>(new NavigationParameters { { NavigationParameterKeys.StartTime, TimeSpan.FromHours(8) } });
            Assert.Equal(new DateTime(2024, 5, 1), date.SelectedDate);

            date.SelectedDate = new DateTime(2024, 5, 17, 13, 0, 0);
            range.EndTime = TimeSpan.FromHours(16);
            // Each confirm closes one popup, so WentBack[0] holds the date picker's result and
            // WentBack[1] the range picker's.
            await _host.ClosesAsync(date.ConfirmCommand);
            await _host.ClosesAsync(range.ConfirmCommand);

            // The picked value carried a 13:00 time of day, but the handed-back value is midnight
            // of that same day, so only the date part survives.
            Assert.Equal(new DateTime(2024, 5, 17), _host.Navigation.WentBack[0].GetValue<DateTime>(NavigationParameterKeys.SelectedDate));
            // The start time was never changed, so the 8 hours from the opening parameters come
            // back alongside the 16 hours set on EndTime.
            Assert.Equal(TimeSpan.FromHours(8), _host.Navigation.WentBack[1].GetValue<TimeSpan>(NavigationParameterKeys.StartTime));
            Assert.Equal(TimeSpan.FromHours(16), _host.Navigation.WentBack[1].GetValue<TimeSpan>(NavigationParameterKeys.EndTime));
        }

        [Fact]
        public async Task APhotoComesFromTheCameraOrTheGalleryWithTheCallersLimit()
        {
            // One parameter set serves both popups, so the camera path and the gallery path see
            // the same limit of 1.
            var parameters = new NavigationParameters { { NavigationParameterKeys.MaximumCountOfPhotos, 1 } };

            // Taking a photo closes the popup with CapturePhoto set, while choosing from the
            // gallery opens the gallery page. Each action therefore shows up once, in a different
            // record.
            await _host.ClosesAsync(_host.Open<MediaOptionsPopupViewModel>(parameters).TakePhotoCommand);
            await _host.OpensAsync(_host.Open<MediaOptionsPopupViewModel>(parameters).ChooseFromGalleryCommand);

            Assert.True(_host.Navigation.WentBack.Single().GetValue<bool>(NavigationParameterKeys.CapturePhoto));
            var (route, gallery) = _host.Navigation.Opened.Single();
            Assert.Equal("PhotosGalleryPage", route);
            Assert.Equal(1, gallery.GetValue<int>(NavigationParameterKeys.MaximumCountOfPhotos));
        }

        [Fact]
        public async Task TheOrganisationsToConnectToAreTheOthersSearchableByName()
        {
            // RHT is saved locally as the user's organisation. Of the three organisations the
            // server returns, only HCC and LH are expected, so the saved one is left out.
            await _host.Get<ICustomerStorage>().SaveCustomersAsync(new[] { new Customer { Id = 1, Code = "RHT", Name = "Riverside Health Trust" } });
            _host.Social.On(HttpMethod.Get, "customers",
                "[{\"Id\":1,\"Name\":\"Riverside Health Trust\",\"Code\":\"RHT\"},{\"Id\":2,\"Name\":\"Hillside Community Care\",\"Code\":\"HCC\"},{\"Id\":3,\"Name\":\"Lakeside Hospital\",\"Code\":\"LH\"}]");
            var connect = _host.Open<ConnectOrganizationViewModel>();
            // Opening loads the list off any UI thread: each load is waited for to its end, so no
            // two fill the list at once (nor a load and the search below).
            await AuthHost.UntilAsync(() => !connect.IsBusy);
            // The refresh is awaited until IsRefreshing drops and must leave the same two entries
            // as the first load, so reloading does not add duplicates.
            await AuthHost.RunAsync(connect.RefreshCommand, () => !connect.IsRefreshing);

            Assert.Equal(new[] { "HCC", "LH" }, connect.Organizations.Select(x => x.Code));

            // Search runs at once, without awaiting. The lower-case term still finds LH, whose
            // name starts with a capital letter, so the match ignores case.
            connect.SearchItemsCommand.Execute("lake");
            Assert.Equal("LH", Assert.Single(connect.Organizations).Code);

            // Selecting passes the chosen Customer to the association page under the Customer key,
            // which is where AssociateAccountsViewModel reads its organisation from.
            await _host.OpensAsync(connect.SelectOrganizationCommand, connect.Organizations[0]);
            var (route, parameters) = _host.Navigation.Opened.Single();
            Assert.Equal("AssociateAccountsPage", route);
            Assert.Equal("LH", parameters.GetValue<Customer>(NavigationParameterKeys.Customer).Code);
        }

        [Fact]
        public async Task TheRosterActionsAreThoseTheOrganisationsFeaturesAllow()
        {
            // Starts with every feature off, then enables annual leave, duty requests and
            // clocking. The services features stay off for now.
            var features = AppFeatures.EmptyAppFeatures();
            features.AnnualLeave.IsEnabled = true;
            features.RequestDuty.IsEnabled = true;
            features.TimeclocksClockInAndOut.IsEnabled = true;
            var customers = _host.Get<ICustomerStorage>();
            await customers.SetSelectedCustomerAsync(new Customer { Code = "RHT", AppFeatures = features });

            var withoutRostering = _host.Open<RosterActionsPopupViewModel>();
            // The flags fill in after opening, so the test waits for CanClockInOut before reading
            // the others.
            await AuthHost.UntilAsync(() => withoutRostering.CanClockInOut);
            // Annual leave and duty are enabled, yet both flags stay false: without the two
            // services features set below, these actions are withheld.
            Assert.False(withoutRostering.CanRequestAnnualLeave || withoutRostering.CanRequestDuty);

            // Enabling both services features and saving the customer again turns the annual leave
            // and duty flags on for a newly opened popup.
            features.ServicesReferenceData.IsEnabled = features.ServicesAllocateSolveZo.IsEnabled = true;
            await customers.SetSelectedCustomerAsync(new Customer { Code = "RHT", AppFeatures = features });
            var actions = _host.Open<RosterActionsPopupViewModel>();
            await AuthHost.UntilAsync(() => actions.CanRequestAnnualLeave);

            Assert.True(actions.CanRequestDuty);
            // Study leave and availability stay false because their own features were never
            // enabled.
            Assert.False(actions.CanRequestStudyLeave || actions.CanRecordAvailability);

            // The option key doubles as the result key: choosing RequestDutyOpenRosters closes the
            // popup with true stored under that same route name.
            await _host.ClosesAsync(actions.SelectOptionByKeyCommand, NavigationRoutes.RequestDutyOpenRosters);
            Assert.True(_host.Navigation.WentBack.Single().GetValue<bool>(NavigationRoutes.RequestDutyOpenRosters));
        }

        [Fact]
        public async Task LoggingOutClosesThePopupAndSignsOut()
        {
            // Marks the user as signed in, so the sign-out can be seen through LoggedOut.
            _host.User.LoggedIn = true;

            // OpensAsync fits because the confirm both closes the popup, giving one WentBack, and
            // opens the authentication page.
            await _host.OpensAsync(_host.Open<LogoutPopupViewModel>().ConfirmCommand);

            Assert.Single(_host.Navigation.WentBack);
            Assert.Equal("/NavigationPage/AuthenticationPage", _host.Navigation.Opened.Single().Route);
            Assert.True(_host.User.LoggedOut);
        }
    }
}
