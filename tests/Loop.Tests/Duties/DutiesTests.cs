/*
 * Runs the duties, availability, call-out, leave, timesheet, pay-period and cloud staff screens
 * end to end through their view models. Each test starts its own DutiesHost and opens view models
 * with Open, or by hand where the order of binding and opening matters. Commands fire through
 * OpensAsync or AuthHost.RunAsync, and AuthHost.UntilAsync polls because loading goes on after
 * those calls return. Nothing is shown: navigations land in host.Navigation.Opened as route and
 * parameters, and closings land in WentBack. A popup's answer reaches the screen below through
 * OnNavigatedTo, with GroupsHost.Back around the parameters handed back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Pages.BankDuties;
using Loop.App.Styling;
using Loop.App.Utilities;
using Loop.App.ViewModels.BankDuties;
using Loop.App.ViewModels.BankDuties.Popups;
using Loop.App.ViewModels.CallOuts;
using Loop.App.ViewModels.CloudStaff;
using Loop.App.ViewModels.Home;
using Loop.App.ViewModels.Leave;
using Loop.App.ViewModels.PayPeriodConfirmations;
using Loop.App.ViewModels.RecordAvailability;
using Loop.App.ViewModels.RecordAvailability.Popups;
using Loop.App.ViewModels.Roster;
using Loop.App.ViewModels.TimeClocks;
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.CallOuts;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Leave;
using Loop.Framework.Core.Navigation;
using Loop.Tests.Auth;
using Loop.Tests.Groups;
using Loop.Tests.Presentation;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Forms;
using Xunit;

namespace Loop.Tests.Duties
{
    /// <summary>
    /// The duties screens' jobs through their real view models and the app's services over the API
    /// stand-in's sample data. The app's services keep their settings in the process's one
    /// app-data folder, so these run on their own.
    /// </summary>
    [Collection(nameof(DutiesTests))]
    [CollectionDefinition(nameof(DutiesTests), DisableParallelization = true)]
    public class DutiesTests
    {
        [Fact]
        public async Task AvailableBankDutiesShowTheOpenDutiesByDay()
        {
            // Each test starts its own host, with a new container and an emptied cache, then signs
            // in.
            var host = await DutiesHost.StartAsync();
            var duties = host.Open<AvailableBankDutiesViewModel>();

            // The list loads after OnNavigatedTo returns. Waiting on both IsBusy and a non-empty
            // list avoids reading it mid-load.
            await AuthHost.UntilAsync(() => !duties.IsBusy && duties.GroupedBankDuties.Count > 0);

            // OfType drops rows whose item is not a BankDuty, including rows without one, so only
            // bank duties are compared.
            var shown = duties.GroupedBankDuties.Select(x => x.RosterItem).OfType<BankDuty>().ToList();
            // The bank duties by start (a linked organisation's cloud staff duties follow them).
            Assert.Equal(new[] { "46001", "46002" }, shown.Take(2).Select(x => x.Id));
            Assert.Equal("Available locum duties", duties.AvailableBankDutiesTitle);
            Assert.False(duties.IsEmpty);

            // A duty, tapped where the page lists it, opens its overview, from where it is booked.
            var app = await PresentationApp.StartAsync(_ => { });
            // The page, its row template and the tap are all created inside OnMainThread, on the
            // app's main thread.
            await app.OnMainThread(() =>
            {
                // The fonts, icons and styles dictionaries are merged before the page is built, so
                // the resources its XAML refers to resolve.
                app.Resources.MergedDictionaries.Add(new Fonts());
                app.Resources.MergedDictionaries.Add(new Icons());
                app.Resources.MergedDictionaries.Add(new Styles());
                // FindByName finds the collection view by its XAML name; the page's BindingContext
                // is the already loaded view model.
                var list = (CollectionView)new AvailableBankDutiesPage { BindingContext = duties }.FindByName("AvailableBankDutiesCollectionView");
                // CreateContent builds one row the way the list would; its root is a StackLayout,
                // bound next to the group of the first shown duty.
                var day = (StackLayout)list.ItemTemplate.CreateContent();
                day.BindingContext = duties.GroupedBankDuties.First(x => x.RosterItem == shown[0]);
                // The tap recognizer sits on the row's second child. SendTapped raises it as a
                // real tap would, which runs its bound command.
                day.Children[1].GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(day.Children[1]);
                return Task.CompletedTask;
            });
            await AuthHost.UntilAsync(() => host.Navigation.Opened.Any());
            var (route, parameters) = host.Navigation.Opened.Last();
            Assert.Equal(NavigationRoutes.BookDutyOverviewPopUp, route);
            // Assert.Same rather than Equal: the overview receives the very BankDuty object from
            // the list.
            Assert.Same(shown[0], parameters.GetValue<BankDuty>(NavigationParameterKeys.BankDuty));
        }

        [Fact]
        public async Task BookingADutyClosesTheOverviewAndTellsItWasBooked()
        {
            var host = await DutiesHost.StartAsync();
            var duty = new BankDuty { Id = "46001", DutyId = "46001", MostSuitableBankPostingId = "7002", ShiftShortName = "E", OrgUnit = "Ward 9" };
            var overview = host.Open<BookDutyOverviewPopUpViewModel>(new NavigationParameters { { NavigationParameterKeys.BankDuty, duty } });

            // OpensAsync taps the command, waits for the count of opened routes to grow, and
            // returns the last one.
            var (route, parameters) = await host.OpensAsync(overview.BookBankCommand);

            Assert.Equal(NavigationRoutes.BookBankDutySuccessPopUp, route);
            // The overview is expected to have gone back with NeedsRefresh true, so the list below
            // reloads.
            Assert.True(host.Navigation.WentBack.Last().GetValue<bool>(NavigationParameterKeys.NeedsRefresh));
            var success = host.Open<BookBankDutySuccessPopUpViewModel>(parameters);
            // The success text joins ShiftShortName and OrgUnit with a comma and a space: "E" and
            // "Ward 9" give "E, Ward 9".
            Assert.Equal("E, Ward 9", success.BookingCompleteInfo);
        }

        [Fact]
        public async Task AFilledDutyIsBookedThroughTheBookingOffice()
        {
            var host = await DutiesHost.StartAsync();
            // Only IsFilled is set: a filled duty goes to the booking office popup instead of
            // being booked.
            var overview = host.Open<BookDutyOverviewPopUpViewModel>(new NavigationParameters { { NavigationParameterKeys.BankDuty, new BankDuty { IsFilled = true } } });

            var (route, _) = await host.OpensAsync(overview.BookBankCommand);

            Assert.Equal(NavigationRoutes.BookFilledBankDutyPopUp, route);
        }

        [Fact]
        public async Task ExpressingInterestTellsWhichDutyItWasFor()
        {
            var host = await DutiesHost.StartAsync();
            var duty = new BankDuty { Id = "46002", DutyId = "46002", ShiftShortName = "N", OrgUnit = "A&E", StartDate = new DateTime(2030, 5, 6) };
            var overview = host.Open<BookDutyOverviewPopUpViewModel>(new NavigationParameters { { NavigationParameterKeys.BankDuty, duty } });

            var (route, parameters) = await host.OpensAsync(overview.ExpressInterestCommand);

            Assert.Equal(NavigationRoutes.ExpressInterestSuccessPopUp, route);
            var success = host.Open<ExpressInterestSuccessPopUpViewModel>(parameters);
            // Only the start of the message is checked, shift "N" then unit "A&E"; the rest is not
            // compared.
            Assert.StartsWith("N, A&E", success.Message);
        }

        [Fact]
        public async Task CancellingABookedDutyNeedsAReasonFromTheOrganisationsList()
        {
            var host = await DutiesHost.StartAsync();
            // A booked bank duty of the personal roster.
            var duty = new DutyModel { Id = "45003", CanCancelBooking = true };
            // Created without Open, because only its cancel command is used and no load is needed.
            var roster = ActivatorUtilities.CreateInstance<RosterWeekViewModel>(host.Services);
            var (cancelRoute, opened) = await host.OpensAsync(roster.CancelBookingCommand, duty);
            Assert.Equal(NavigationRoutes.CancelDutyPopUp, cancelRoute);
            var cancel = host.Open<CancelDutyPopUpViewModel>(opened);
            // SelectedReasonName turns non-null once the reasons have loaded; the first reason is
            // the "Select" placeholder.
            await AuthHost.UntilAsync(() => cancel.SelectedReasonName != null && !cancel.IsBusy);

            // With the placeholder still chosen, cancelling opens the validation popup instead of
            // going on.
            Assert.Equal(NavigationRoutes.ValidationErrorPopup, (await host.OpensAsync(cancel.CancelBookingCommand)).Route);

            var (_, listed) = await host.OpensAsync(cancel.ShowReasonsCommand);
            // Created by hand so that CollectionViewContainer is set before OnNavigatedTo runs;
            // Open would call OnNavigatedTo straight away.
            var reasons = ActivatorUtilities.CreateInstance<CancelDutyReasonsPopupViewModel>(host.Services);
            reasons.CollectionViewContainer = new ReasonsList();
            reasons.OnNavigatedTo(listed);
            // The placeholder "Select" heads the list, followed by the organisation's reasons.
            Assert.Equal(new[] { "Select", "Unwell", "Childcare" }, reasons.Reasons.Select(x => x.Name));
            // Reasons[2] is "Childcare"; choosing it reopens the cancel popup with that reason.
            var (route, chosen) = await host.OpensAsync(reasons.SelectReasonCommand, reasons.Reasons[2]);

            // The cancel popup opens again with the chosen reason, and the overview gets it.
            Assert.Equal(NavigationRoutes.CancelDutyPopUp, route);
            var again = host.Open<CancelDutyPopUpViewModel>(chosen);
            await AuthHost.UntilAsync(() => again.SelectedReasonName == "Childcare" && !again.IsBusy);
            var (overviewRoute, overview) = await host.OpensAsync(again.CancelBookingCommand);
            Assert.Equal(NavigationRoutes.CancelDutyOverviewPopUp, overviewRoute);
            // 5 is Childcare's ID in the sample data's reasons.
            Assert.Equal(5, overview.GetValue<CancelDutyReason>(NavigationParameterKeys.SelectedCancelBookingReason).ID);
            // The same DutyModel object the roster command was given reaches the overview.
            Assert.Same(duty, overview.GetValue<DutyModel>(NavigationParameterKeys.BankDuty));
        }

        [Fact]
        public async Task CancellingAgainWithoutAReasonAsksForOneAgain()
        {
            var host = await DutiesHost.StartAsync();
            var duty = new DutyModel { Id = "45003", CanCancelBooking = true };
            // Opened straight on the cancel popup with the duty, skipping the roster.
            var cancel = host.Open<CancelDutyPopUpViewModel>(new NavigationParameters { { NavigationParameterKeys.BankDuty, duty } });
            await AuthHost.UntilAsync(() => cancel.SelectedReasonName != null && !cancel.IsBusy);
            // told carries the duty under the Data key; it is handed back below as the closing
            // popup would.
            var (route, told) = await host.OpensAsync(cancel.CancelBookingCommand);
            Assert.Equal(NavigationRoutes.ValidationErrorPopup, route);

            // The validation popup closes, handing the duty back, and cancel is tapped again.
            cancel.OnNavigatedTo(GroupsHost.Back(new NavigationParameters { { NavigationParameterKeys.Data, told.GetValue<DutyModel>(NavigationParameterKeys.Data) } }));
            Assert.Equal(NavigationRoutes.ValidationErrorPopup, (await host.OpensAsync(cancel.CancelBookingCommand)).Route);
            // The placeholder stays chosen, which is why the second tap fails validation too.
            Assert.Equal("Select", cancel.SelectedReasonName);
        }

        [Fact]
        public async Task ABlockIsBookedOnceConfirmed()
        {
            var host = await DutiesHost.StartAsync();
            var list = host.Open<AvailableBankDutiesViewModel>();
            // More than two rows are awaited so that the block duty is among the loaded items.
            await AuthHost.UntilAsync(() => !list.IsBusy && list.GroupedBankDuties.Count > 2);
            // Single requires the sample list to hold exactly one block duty.
            var block = list.GroupedBankDuties.Select(x => x.RosterItem).OfType<BankDuty>().Single(x => x.IsBlockDuty);
            // A block opens its details page rather than the single duty overview.
            var (route, opened) = await host.OpensAsync(list.SelectBankDutyCommand, block);
            Assert.Equal(NavigationRoutes.BankBlockDutyDetails, route);

            // The block's duties, then booking it on the bank once the popup confirms.
            var details = host.Open<BankBlockDutyDetailsViewModel>(opened);
            // The block's own two duties load into the details page.
            await AuthHost.UntilAsync(() => !details.IsBusy && details.GroupedBankDuties.Count == 2);
            Assert.True(details.CanBookBlockBank);
            var (confirmRoute, asked) = await host.OpensAsync(details.BookBankCommand);
            Assert.Equal(NavigationRoutes.ConfirmBookBlockPopup, confirmRoute);
            // Confirming closes the popup; the wait ends once that going back is recorded.
            await AuthHost.RunAsync(host.Open<ConfirmBookBlockPopupViewModel>(asked).ConfirmCommand, () => host.Navigation.WentBack.Count > 0);
            // The details page gets the popup's closing parameters, as on returning to it, and
            // then books the block.
            details.OnNavigatedTo(GroupsHost.Back(host.Navigation.WentBack.Last()));
            // Booking has finished once a route other than the confirm popup has been opened.
            await AuthHost.UntilAsync(() => host.Navigation.Opened.Last().Route != confirmRoute);

            var (successRoute, booked) = host.Navigation.Opened.Last();
            Assert.Equal(NavigationRoutes.BookBlockSuccessPopup, successRoute);
            // "Nurse Bank" is the bank the sample block is booked on.
            Assert.Equal("Nurse Bank", host.Open<BookBlockSuccessPopupViewModel>(booked).BookingCompleteInfo);
        }

        [Fact]
        public async Task AUnitPreferenceIsChangedFromTheUnitPreferencesTab()
        {
            var host = await DutiesHost.StartAsync();
            var list = host.Open<AvailableBankDutiesViewModel>();
            // The two tabs arrive with the load; the second one lists unit preferences.
            await AuthHost.UntilAsync(() => !list.IsBusy && list.Tabs?.Count == 2);
            // Tab index 1 is the second tab, and selecting it loads the unit preferences.
            list.SelectedTab = 1;
            await AuthHost.UntilAsync(() => !list.IsBusy && list.UnitPreferences.Count == 2);
            Assert.Equal(new[] { "Ward 7", "Ward 9" }, list.UnitPreferences.Select(x => x.OrgUnitName));

            // UnitPreferences[1] is "Ward 9".
            var (route, opened) = await host.OpensAsync(list.SelectUnitStatusCommand, list.UnitPreferences[1]);
            Assert.Equal(NavigationRoutes.SelectUnitStatusPopup, route);
            var status = host.Open<SelectUnitStatusPopupViewModel>(opened);
            // Execute is called directly, and the next line expects saving to be enabled at once.
            status.ChooseUnitStatusCommand.Execute(status.UnitStatuses[1]);
            Assert.True(status.IsSaveEnabled);
            await AuthHost.RunAsync(status.SaveCommand, () => host.Navigation.WentBack.Count > 0);

            // Saving closes the popup with NeedsRefresh, so the list reloads its preferences.
            Assert.True(host.Navigation.WentBack.Last().GetValue<bool>(NavigationParameterKeys.NeedsRefresh));
        }

        [Fact]
        public async Task ARecordedUnavailabilityIsDeletedOnceConfirmed()
        {
            var host = await DutiesHost.StartAsync();
            // Two days ahead keeps the recorded period in the future.
            var day = DateTime.Today.AddDays(2);
            var recorded = new Loop.Core.Roster.Models.Personal.UnAvailabilityForPerson { Id = "9301", StartDate = day.AddHours(9), EndDate = day.AddHours(17) };
            var availability = host.Open<RecordAvailabilityViewModel>(new NavigationParameters { { NavigationParameterKeys.RecordedAvailability, recorded } });
            // The form has loaded the record once its type reads "Unavailable".
            await AuthHost.UntilAsync(() => availability.SelectedAvailabilityType?.Type == "Unavailable" && !availability.IsBusy);

            var (route, asked) = await host.OpensAsync(availability.DeleteAvailabilityCommand);
            Assert.Equal(NavigationRoutes.DeleteAvailabilityPopup, route);
            var popup = host.Open<DeleteAvailabilityPopupViewModel>(asked);
            // The popup shows the day as dd/MM/yyyy, then the record's 9 and 17 hours as "09:00 -
            // 17:00".
            Assert.Equal(day.ToString("dd/MM/yyyy") + " 09:00 - 17:00", popup.AvailabilityPeriodInfo);
            await AuthHost.RunAsync(popup.ConfirmCommand, () => host.Navigation.WentBack.Count > 0);
            // This is the count right after the popup closed, so the availability page's own going
            // back can be told apart.
            var confirmed = host.Navigation.WentBack.Count;
            // The page learns of the confirmation, deletes the record, and then goes back itself
            // with RefreshRoster set.
            availability.OnNavigatedTo(GroupsHost.Back(host.Navigation.WentBack.Last()));

            await AuthHost.UntilAsync(() => host.Navigation.WentBack.Count > confirmed);
            Assert.True(host.Navigation.WentBack.Last().GetValue<bool>(NavigationParameterKeys.RefreshRoster));
        }

        [Fact]
        public async Task ACallOutIsAddedInThePastAndEditedOnceConfirmed()
        {
            var host = await DutiesHost.StartAsync();
            var callOuts = host.Open<CallOutsViewModel>();
            // The call outs list is ready once a posting has been selected.
            await AuthHost.UntilAsync(() => !callOuts.IsBusy && callOuts.SelectedPosting != null);

            // A past day, where the list lets a call out be added, moved on to tomorrow.
            var (route, opened) = await host.OpensAsync(callOuts.AddCallOutCommand, new Loop.Core.Roster.Models.Duties.GroupedDutyModel { Date = DateTime.Today.AddDays(-1), IsAssignmentInFutureEnabled = true });
            Assert.Equal(NavigationRoutes.AddNewCallOut, route);
            var add = host.Open<AddNewCallOutViewModel>(opened);
            // The add page has loaded once a call out type is chosen; the one chosen by default is
            // "Telephone".
            await AuthHost.UntilAsync(() => add.SelectedCallOutType != null && !add.IsBusy);
            Assert.Equal("Telephone", add.SelectedCallOutType.Name);

            // Tomorrow is refused; yesterday is saved and the list asked to reload.
            add.SelectedDate = DateTime.Today.AddDays(1);
            // SaveCallOutAsync is awaited directly rather than through a command, so its result is
            // there on the next line.
            await add.SaveCallOutAsync();
            // A date in the future is refused with the error popup.
            Assert.Equal(NavigationRoutes.ErrorPopup, host.Navigation.Opened.Last().Route);
            add.SelectedDate = DateTime.Today.AddDays(-1);
            await add.SaveCallOutAsync();
            // Yesterday is accepted, and the page goes back with NeedsRefresh.
            Assert.True(host.Navigation.WentBack.Last().GetValue<bool>(NavigationParameterKeys.NeedsRefresh));

            // From 22:00 yesterday to 01:00 today is three hours, which the edit page shows as a
            // Duration of 180 minutes.
            var callOut = new CallOut { Id = "48201", StartDate = DateTime.Today.AddDays(-1).AddHours(22), EndDate = DateTime.Today.AddHours(1), CallOutTypeID = 2, CallOutTypeName = "Attendance" };
            var (editRoute, editing) = await host.OpensAsync(callOuts.SelectCallOutCommand, callOut);
            Assert.Equal(NavigationRoutes.EditCallOut, editRoute);
            var edit = host.Open<EditCallOutViewModel>(editing);
            Assert.Equal(180, edit.Duration);
            // Saving an edit first asks for confirmation instead of saving.
            Assert.Equal(NavigationRoutes.EditCallOutConfirmationPopup, (await host.OpensAsync(edit.SaveCallOutCommand)).Route);
            // This is the going-back count before the confirmation, so the edit page's own going
            // back after saving can be detected.
            var back = host.Navigation.WentBack.Count;
            // The confirmation popup's answer is handed back with Confirmed true.
            edit.OnNavigatedTo(GroupsHost.Back(new NavigationParameters { { NavigationParameterKeys.Confirmed, true } }));
            await AuthHost.UntilAsync(() => host.Navigation.WentBack.Count > back);
            Assert.True(host.Navigation.WentBack.Last().GetValue<bool>(NavigationParameterKeys.NeedsRefresh));
        }

        [Fact]
        public async Task LeaveOfThreeWholeDaysIsRequestedForThreeDays()
        {
            var host = await DutiesHost.StartAsync();
            // The view model is created on the main thread through InvokeOnMainThreadAsync.
            var request = await Xamarin.Essentials.MainThread.InvokeOnMainThreadAsync(() => host.Open<RequestLeaveViewModel>(new NavigationParameters { { NavigationParameterKeys.LeaveType, LeaveType.Annual } }));
            // Fifteen days ahead, so the whole request lies in the future.
            var start = DateTime.Today.AddDays(15);

            // Tapped again until the entitlement's dates are in (before, a tap does nothing).
            await AuthHost.UntilAsync(() =>
            {
                if (!request.IsBusy && !host.Navigation.Opened.Any())
                {
                    request.StartDate = start;
                    // Start plus two days covers start, start+1 and start+2: three whole days.
                    request.EndDate = start.AddDays(2);
                    request.SubmitCommand.Execute(null);
                }

                // The loop ends once any route opens; Single below then requires that route to be
                // the only one.
                return host.Navigation.Opened.Any();
            });

            var (route, parameters) = host.Navigation.Opened.Single();
            Assert.Equal(NavigationRoutes.RequestLeaveSuccessPopup, route);
            var info = parameters.GetValue<RequestLeaveInfo>(NavigationParameterKeys.RequestLeaveInfo);
            // The mapped command counts the days inclusively, so start to start+2 gives a Duration
            // of 3.
            Assert.Equal(3, host.Get<IRequestLeaveMapper>().MapRequestForAnnualLeaveCommand(info).Duration);
        }

        [Fact]
        public async Task TheTimesheetShowsTheWeeksDutiesAndADutyIsAddedToIt()
        {
            var host = await DutiesHost.StartAsync();
            var timesheets = host.Open<Loop.Presentation.Timesheets.TimesheetsViewModel>();
            // Waits for a row that has a roster item and for loading to end.
            await AuthHost.UntilAsync(() => timesheets.GroupedDuties?.Any(x => x.RosterItem != null) == true && !timesheets.IsBusy);
            // The sample week holds exactly one duty, 40001.
            Assert.Equal("40001", timesheets.GroupedDuties.Select(x => x.RosterItem).Single(x => x != null).Id);

            // Adding for today opens the shift types screen, whose route is a plain string.
            var (route, opened) = await host.OpensAsync(timesheets.AddTimesheetCommand, DateTime.Today);
            Assert.Equal("AvailableShiftTypes", route);

            // The shift chosen on the shift types screen, added to that day.
            opened.Add(Loop.Presentation.NavigationParameterKeys.AvailableShift, new Loop.Core.Roster.Dto.EmployeeAccess.Timesheets.AvailableShift { ID = 8813, PostingID = 7001, Start = "07:30", End = "15:30" });
            // The page binds the day's date before the view model is told it was opened.
            var add = ActivatorUtilities.CreateInstance<Loop.Presentation.Timesheets.AddTimesheetDuty.AddTimesheetDutyViewModel>(host.Services);
            // A Label bound to SelectedDate with "{0:d}" plays the page's date text, bound before
            // OnNavigatedTo.
            var day = new Xamarin.Forms.Label { BindingContext = add };
            day.SetBinding(Xamarin.Forms.Label.TextProperty, new Xamarin.Forms.Binding(nameof(add.SelectedDate), stringFormat: "{0:d}"));
            add.OnNavigatedTo(opened);
            // The label shows today's short date only once SelectedDate is set and its change has
            // been raised.
            await AuthHost.UntilAsync(() => day.Text == DateTime.Today.ToString("d"));
            // EndTime comes from the shift's End of "15:30".
            Assert.Equal(new TimeSpan(15, 30, 0), add.EndTime);
            var (doneRoute, done) = await host.OpensAsync(add.AddDutyCommand);
            Assert.Equal("CommonSuccessPopup", doneRoute);
            // The success popup gets the very week object the timesheet shows, under
            // SelectedPostingWeek.
            Assert.Same(timesheets.SelectedWeek, done.GetValue<Loop.Core.Roster.Dto.EmployeeAccess.Timesheets.RosterPeriodDto>(Loop.Presentation.NavigationParameterKeys.SelectedPostingWeek));
        }

        [Fact]
        public async Task ADutyTheEmployeeAddedOffersEditOnceOpenedOnItsDay()
        {
            var host = await DutiesHost.StartAsync();
            var timesheets = host.Open<Loop.Presentation.Timesheets.TimesheetsViewModel>();
            await AuthHost.UntilAsync(() => timesheets.GroupedDuties?.Any(x => x.RosterItem != null) == true && !timesheets.IsBusy);
            // The cast requires the single item to be a DutyModel.
            var duty = (DutyModel)timesheets.GroupedDuties.Select(x => x.RosterItem).Single(x => x != null);
            // The sample's duty is rostered; the week's answer marks one the employee added.
            duty.IsEmployeeAddedWebTimesheet = true;
            // The duty is marked expanded before the expand command runs.
            duty.IsExpanded = true;

            // RunAsync passes the duty as the command parameter and waits until edit and delete
            // are offered and loading has ended.
            await AuthHost.RunAsync(timesheets.RosterItemExpandedCommand, () => duty.CanEditDeleteTimesheet && !timesheets.IsBusy, duty);
            Assert.True(duty.CanEditTimesheetDuty);
            // EditCommand opens the "EditTimesheetDuty" route.
            Assert.Equal("EditTimesheetDuty", (await host.OpensAsync(timesheets.EditCommand, duty)).Route);
        }

        [Fact]
        public async Task TheTimesheetsWeekPickerAndBackTurnOnOnceTheWeekHasLoaded()
        {
            var host = await DutiesHost.StartAsync();
            // The page binds its buttons before the view model is told it was opened.
            var timesheets = ActivatorUtilities.CreateInstance<Loop.Presentation.Timesheets.TimesheetsViewModel>(host.Services);
            // A Xamarin.Forms button with a bound Command takes IsEnabled from CanExecute, so
            // these buttons show whether the commands can run.
            var weekPicker = new Xamarin.Forms.Button { BindingContext = timesheets };
            weekPicker.SetBinding(Xamarin.Forms.Button.CommandProperty, new Xamarin.Forms.Binding(nameof(timesheets.SelectPostingWeeksCommand)));
            var back = new Xamarin.Forms.ImageButton { BindingContext = timesheets };
            back.SetBinding(Xamarin.Forms.ImageButton.CommandProperty, new Xamarin.Forms.Binding(nameof(timesheets.CancelCommand)));
            // Only OnNavigatedTo is called, with empty parameters and without Initialize.
            timesheets.OnNavigatedTo(new NavigationParameters());
            await AuthHost.UntilAsync(() => timesheets.SelectedWeek != null && timesheets.CanNavigate);

            // The buttons read CanExecute when bound, before loading, so these hold only if the
            // commands raised CanExecuteChanged after the week loaded.
            Assert.True(weekPicker.IsEnabled);
            Assert.True(back.IsEnabled);
        }

        [Fact]
        public async Task HistoricalPayPeriodsAreShownForTheMonthAndYearChosenInTheFilter()
        {
            var host = await DutiesHost.StartAsync();
            var periods = host.Open<Loop.Presentation.PayPeriodConfirmation.PersonPayPeriodConfirmationViewModel>();
            // Waits for historical items and for navigation to be allowed again.
            await AuthHost.UntilAsync(() => periods.HistoricalGroupedItems?.Count > 0 && periods.CanNavigate);
            // Tab index 2 is the historical tab.
            periods.SelectedTab = 2;

            var (route, opened) = await host.OpensAsync(periods.FilterCommand);
            Assert.Equal(NavigationRoutes.PayPeriodConfirmationHistoricalTabFilter, route);
            // Opened by hand to wait for the end of its opening: the flags it sets last (a choice handed
            // back before then would be overwritten by the flags read from the loaded settings).
            var filter = ActivatorUtilities.CreateInstance<PayPeriodConfirmationHistoricalTabFilterViewModel>(host.Services);
            var opening = true;
            // opening stays true until the first HasSelectedMonthAndYear change; after that, &=
            // keeps it false.
            filter.PropertyChanged += (sender, e) => opening &= e.PropertyName != nameof(filter.HasSelectedMonthAndYear);
            // Initialize, then OnNavigatedTo: the order Open uses.
            filter.Initialize(opened);
            filter.OnNavigatedTo(opened);
            await AuthHost.UntilAsync(() => !opening);
            // The month and year pickers hand back their choice.
            var (month, year) = (filter.Months.First(), filter.Years.First());
            // The chosen month and year come back as the pickers would return them.
            filter.OnNavigatedTo(GroupsHost.Back(new NavigationParameters
            {
                { NavigationParameterKeys.PayPeriodConfirmationsSelectedHistoricalMonth, month },
                { NavigationParameterKeys.PayPeriodConfirmationsSelectedHistoricalYear, year }
            }));
            Assert.True(filter.HasSelectedMonthAndYear);
            // Applying closes the filter; its going-back parameters are then passed to the pay
            // periods page.
            await AuthHost.RunAsync(filter.ApplyFilterSettingsCommand, () => host.Navigation.WentBack.Count > 0);

            periods.OnNavigatedTo(GroupsHost.Back(host.Navigation.WentBack.Last()));
            // The page has reloaded once its month matches the choice and it can navigate again.
            await AuthHost.UntilAsync(() => periods.SelectedMonth?.FullName == month.FullName && periods.CanNavigate);
            Assert.Equal(year.Title, periods.SelectedYear.Title);
            // The chosen month holds one group with one period, 49000.
            Assert.Equal("49000", periods.HistoricalGroupedItems.Single().Single().PersonPayPeriodConfirmationID);
            // Clearing empties the saved month name, and the test waits for it, so the filter
            // settings kept in the app-data folder end up cleared.
            await AuthHost.RunAsync(filter.ClearFilterCommand, () => string.IsNullOrEmpty(filter.HistoricalTabFilterSettings.SelectedMonthName) && filter.CanNavigate);
        }

        [Fact]
        public async Task TheHistoricalTabsOwnMonthButtonShowsAndKeepsTheMonthPicked()
        {
            var host = await DutiesHost.StartAsync();
            var periods = host.Open<Loop.Presentation.PayPeriodConfirmation.PersonPayPeriodConfirmationViewModel>();
            // Here HistoricalGroupedItems only needs to exist, not to hold items.
            await AuthHost.UntilAsync(() => periods.HistoricalGroupedItems != null && periods.CanNavigate);
            periods.SelectedTab = 2;

            // The tab's own month button opens the month chooser, with the months under
            // PayPeriodConfirmationsHistoricalMonths.
            var (route, opened) = await host.OpensAsync(periods.SelectMonthCommand);
            Assert.Equal(NavigationRoutes.PayPeriodConfirmationChooseMonthForHistoricalData, route);
            // A month other than the current one is picked, so the change can be seen.
            var month = opened.GetValue<List<Loop.Core.Roster.Models.Common.RosterMonthModel>>(NavigationParameterKeys.PayPeriodConfirmationsHistoricalMonths)
                .First(x => x.FullName != periods.SelectedMonth.FullName);
            periods.OnNavigatedTo(GroupsHost.Back(new NavigationParameters { { NavigationParameterKeys.PayPeriodConfirmationsSelectedHistoricalMonth, month } }));
            await AuthHost.UntilAsync(() => periods.SelectedMonth?.FullName == month.FullName && periods.CanNavigate);

            // Back from a period's roster, the tab still shows that month.
            periods.OnNavigatedTo(GroupsHost.Back(new NavigationParameters()));
            // After coming back with empty parameters the page reloads; once it can navigate, the
            // month picked before must still be shown.
            await AuthHost.UntilAsync(() => periods.CanNavigate);
            Assert.Equal(month.FullName, periods.SelectedMonth.FullName);
        }

        /// <summary>
        /// Gives the reasons popup a CollectionView to hold, as its page would; the view is never
        /// shown.
        /// </summary>
        private sealed class ReasonsList : ICollectionViewContainer
        {
            public Xamarin.Forms.CollectionView View { get; set; } = new Xamarin.Forms.CollectionView();
        }

        [Fact]
        public async Task RecordingAvailabilityOffersTheTypesAndSavesTheChosenOne()
        {
            var host = await DutiesHost.StartAsync();
            // Tomorrow is the chosen day.
            var availability = host.Open<RecordAvailabilityViewModel>(new NavigationParameters { { NavigationParameterKeys.SelectedDayDate, DateTime.Today.AddDays(1) } });
            await AuthHost.UntilAsync(() => availability.AvailabilityTypes?.Count > 0 && !availability.IsBusy);

            // The service's types, then Custom (whose times can be changed) and Unavailable.
            Assert.Equal(new[] { "Custom", "Unavailable" }, availability.AvailabilityTypes.Select(x => x.Type));
            // CanEdit is true with Custom chosen, whose times can be changed.
            Assert.True(availability.CanEdit);

            // 20:00 to 08:00 crosses midnight. From tomorrow at 20:00 the end falls on the day
            // after tomorrow at 08:00, which is Today + 2 days + 8 hours.
            availability.StartTime = new TimeSpan(20, 0, 0);
            availability.EndTime = new TimeSpan(8, 0, 0);
            var (route, parameters) = await host.OpensAsync(availability.AddAvailabilityCommand);

            Assert.Equal(NavigationRoutes.AddAvailabilitySuccessPopUp, route);
            // The saved command reaches the success popup under the Message key.
            var saved = parameters.GetValue<Loop.Core.Roster.Models.RecordAvailability.AvailabilityCommandDto>(NavigationParameterKeys.Message);
            // A span past midnight ends the next day.
            Assert.Equal(DateTime.Today.AddDays(2).AddHours(8), saved.End);
        }

        [Fact]
        public async Task ClockingInRecordsTheTimeAndTellsIt()
        {
            var host = await DutiesHost.StartAsync();
            var clock = host.Open<ClockInOutViewModel>();
            // Tapping clock in first opens the confirm popup.
            var (route, _) = await host.OpensAsync(clock.ClockInOutCommand);
            Assert.Equal(NavigationRoutes.ClockInOutPopup, route);

            // The confirm popup hands the time back.
            var time = new DateTime(2030, 5, 6, 7, 58, 0);
            // The popup's answer: confirmed, with the time 07:58 handed back.
            clock.OnNavigatedTo(GroupsHost.Back(new NavigationParameters { { NavigationParameterKeys.Confirmed, true }, { NavigationParameterKeys.EventTime, time } }));
            // More than one route opened: the confirm popup was first, and the success popup is
            // second.
            await AuthHost.UntilAsync(() => host.Navigation.Opened.Count > 1);

            var (successRoute, parameters) = host.Navigation.Opened.Last();
            Assert.Equal(NavigationRoutes.ClockInOutSuccessPopup, successRoute);
            // The success popup gets the same time that was handed back.
            Assert.Equal(time, parameters.GetValue<DateTime>(NavigationParameterKeys.EventTime));
        }

        [Fact]
        public async Task TheHomeClockInOutButtonTurnsOnWithTheTimeClocksFeature()
        {
            var host = await DutiesHost.StartAsync();
            // The home page binds its button before the organisation's features load.
            var timeline = ActivatorUtilities.CreateInstance<TimelineViewModel>(host.Services);
            var button = new Xamarin.Forms.Button { BindingContext = timeline };
            button.SetBinding(Xamarin.Forms.Button.CommandProperty, new Xamarin.Forms.Binding(nameof(TimelineViewModel.ClockInOutCommand)));
            timeline.OnNavigatedTo(new NavigationParameters());
            // CanClockInOut turns true once the organisation's features have loaded with time
            // clocks on.
            await AuthHost.UntilAsync(() => timeline.CanClockInOut);

            // The bound button's IsEnabled follows CanExecute, so this holds only if the command
            // reported the change after the features loaded.
            Assert.True(button.IsEnabled);
            var (route, _) = await host.OpensAsync(timeline.ClockInOutCommand);
            // Clocking in from home opens the ClockInOut page.
            Assert.Equal(NavigationRoutes.ClockInOut, route);
        }

        [Fact]
        public async Task JoiningCloudStaffNeedsBothBoxesTicked()
        {
            var host = await DutiesHost.StartAsync();
            var terms = host.Open<CloudStaffTermsAndConditionsViewModel>();
            // Only the terms box is ticked at first.
            terms.TermsAndConditionsCheckedState = true;

            await terms.AgreeAsync();
            // One box alone gives the validation popup.
            Assert.Equal(NavigationRoutes.ValidationErrorPopup, host.Navigation.Opened.Last().Route);

            terms.PrivacyCheckedState = true;
            // Waits until IsBusy is false before agreeing again.
            await AuthHost.UntilAsync(() => !terms.IsBusy);
            await terms.AgreeAsync();
            // With both boxes ticked, the joined page opens.
            Assert.Equal(NavigationRoutes.SuccessfullyJoinedCloudStaff, host.Navigation.Opened.Last().Route);
        }

        [Fact]
        public async Task AfterJoiningCloudStaffTheMenuOffersOptingOut()
        {
            // User details for person 5001: eligible for cloud staff but not yet opted in, in the
            // response shape the app reads.
            const string userDetails = "{\"responseObject\":{\"customers\":[{\"response\":{\"result\":{\"personId\":5001,\"isCloudStaffEligible\":true,\"isPersonCloudStaffOptIn\":false}}}]}}";
            // Passed as StartAsync's answers array. Further on, the element's Body is assigned in
            // place, since an array element of value tuple type is changed directly, not through a
            // copy.
            var answers = new[] { (Method: HttpMethod.Get, Path: "userdetails", Status: HttpStatusCode.OK, Body: userDetails) };
            var host = await DutiesHost.StartAsync(answers);
            var menu = host.Open<MoreMenuViewModel>();
            // Eligible and not opted in, so the menu offers opting in.
            await AuthHost.UntilAsync(() => menu.CanOptInCloudStaff);

            var terms = host.Open<CloudStaffTermsAndConditionsViewModel>();
            terms.TermsAndConditionsCheckedState = terms.PrivacyCheckedState = true;
            await AuthHost.UntilAsync(() => !terms.IsBusy);
            // The API's user details from the opt-in on.
            answers[0].Body = userDetails.Replace("\"isPersonCloudStaffOptIn\":false", "\"isPersonCloudStaffOptIn\":true");
            // Agreeing opts in; just before this, the answer body was switched to say opted in.
            await terms.AgreeAsync();

            // A new menu view model reads the user details again.
            menu = host.Open<MoreMenuViewModel>();
            // Waits for either choice, so the assertion below can tell which one appears.
            await AuthHost.UntilAsync(() => menu.CanOptInCloudStaff || menu.CanOptOutCloudStaff);
            Assert.True(menu.CanOptOutCloudStaff);
        }

        [Fact]
        public async Task CallOutsShowTheOnCallDutiesOfTheMonthAndOpenOne()
        {
            var host = await DutiesHost.StartAsync();
            var callOuts = host.Open<CallOutsViewModel>();
            // GroupedOnCallDuties is set once loading ends, even when it is empty.
            await AuthHost.UntilAsync(() => !callOuts.IsBusy && callOuts.GroupedOnCallDuties != null);

            // The sample duty is tomorrow's: its month is chosen, then the list reloads.
            callOuts.SelectedMonth = callOuts.Months[DateTime.Today.AddDays(1).Month - 1];
            // Months is indexed by month minus one, so a tomorrow in March gives Months[2]; the
            // year is looked up by value.
            callOuts.SelectedYear = callOuts.Years.Single(x => x.Year == DateTime.Today.AddDays(1).Year);
            // Refresh reloads for the chosen month and year, and the wait lasts until the list is
            // non-empty.
            await AuthHost.RunAsync(callOuts.RefreshCommand, () => !callOuts.IsBusy && callOuts.GroupedOnCallDuties.Any());

            // Single requires the sample month to hold exactly one on-call duty.
            var duty = callOuts.GroupedOnCallDuties.SelectMany(x => x).Single();
            Assert.Equal("48101", duty.DutyAssignmentId);
            var (route, parameters) = await host.OpensAsync(callOuts.SelectOnCallDutyCommand, duty);
            Assert.Equal(NavigationRoutes.OnCallDutyDetails, route);
            // The details page receives the same duty object.
            Assert.Same(duty, parameters.GetValue<OnCallDuty>(NavigationParameterKeys.OnCallDuty));
        }

        [Fact]
        public async Task ACallOutTimeMustNotOverlapAnotherOrLeaveTheOnCallDuty()
        {
            var host = await DutiesHost.StartAsync();
            // The duty runs 15 hours, from 17:00 tomorrow to 08:00 the day after.
            var start = DateTime.Today.AddDays(1).AddHours(17);
            var duty = new OnCallDuty { DutyAssignmentId = "48101", StartDate = start, EndDate = start.AddHours(15), Name = "On Call" };
            var details = host.Open<OnCallDutyDetailsViewModel>(new NavigationParameters { { NavigationParameterKeys.OnCallDuty, duty } });
            // The duty's existing call out times load into DisplayableCallOutTimes.
            await AuthHost.UntilAsync(() => !details.IsBusy && details.DisplayableCallOutTimes.Count > 0);

            var first = details.DisplayableCallOutTimes.Single();
            // Starts where the existing call out starts and ends ten minutes after it, so the two
            // overlap.
            var time = new CallOutTime { StartTime = first.StartDate.TimeOfDay, EndTime = first.EndDate.TimeOfDay.Add(TimeSpan.FromMinutes(10)), WorkRateId = 1, TimesheetEntryReasonId = 1 };
            details.DisplayableCallOutTimes.Add(time);
            await details.Validate(time);
            // The overlap sets HasOverlaps and makes the time invalid.
            Assert.True(time.HasOverlaps);
            Assert.False(time.IsValid);

            // 09:00 to 10:00 lies outside the duty's 17:00 to 08:00 span.
            time.StartTime = new TimeSpan(9, 0, 0);
            time.EndTime = new TimeSpan(10, 0, 0);
            await details.Validate(time);
            Assert.False(time.IsValid);
            // The message is compared with CallOutMustBeWithinOnCallDuty translated through the
            // same localization service.
            Assert.Equal(host.Get<Loop.Core.Abstractions.ILocalizationService>().Translate("CallOutMustBeWithinOnCallDuty"), time.ValidationMessage);

            // 23:30 to 00:15 crosses midnight, so the end moves to the next day: start.Date + 1
            // day + 15 minutes, inside the duty.
            time.StartTime = new TimeSpan(23, 30, 0);
            time.EndTime = new TimeSpan(0, 15, 0);
            await details.Validate(time);
            Assert.True(time.IsValid);
            Assert.Equal(start.Date.AddDays(1).AddMinutes(15), time.EndDate);
        }
    }
}
