/*
 * Fills a Microsoft.Extensions.DependencyInjection service collection with the app's screens and
 * popups in one pass. Most blocks follow one pattern: RegisterForNavigation ties a page type to a
 * view model type under a route string, then a presenter interface and a navigator interface are
 * each mapped to a concrete class with transient lifetime. A few routes register only a page and
 * view model, and one grouping service for swap candidates is added as a singleton. Route strings
 * come from literals, from NavigationRoutes constants or from nameof on the page class, and
 * navigation code has to use the same string to reach each screen.
 */
using Loop.App.Pages.BankDuties;
using Loop.App.Pages.BankDuties.Popups;
using Loop.App.Pages.Calendars.Popups;
using Loop.App.Pages.Common;
using Loop.App.Pages.Common.Popups;
using Loop.App.Pages.DeleteAccount;
using Loop.App.Pages.PayPeriodConfirmation;
using Loop.App.Pages.PayPeriodConfirmation.Popups;
using Loop.App.Pages.Swaps;
using Loop.App.Pages.Swaps.Popups;
using Loop.App.Pages.Timesheets;
using Loop.App.Pages.Timesheets.EditTimesheetDuty.Allowance.AddAllowance;
using Loop.App.Pages.Timesheets.EditTimesheetDuty.Overtime.AddOvertime;
using Loop.App.Pages.Timesheets.Popups;
using Loop.App.Pages.Timesheets.Popups.AllowanceActions;
using Loop.App.Pages.Timesheets.Popups.OvertimeActions;
using Loop.App.Pages.Timesheets.Popups.Reasons;
using Loop.App.Pages.Timesheets.Popups.Rates;
using Loop.App.ViewModels.BankDuties.Popups;
using Loop.App.ViewModels.Common;
using Loop.App.Views.Timesheets.Popups;
using Loop.Framework.Core.Navigation;
using Loop.Presentation;
using Loop.Presentation.Calendars.Popups;
using Loop.Presentation.Calendars.Popups.NetHoursLeftPopup;
using Loop.Presentation.Calendars.Popups.NormPeriodBalancePopup;
using Loop.Presentation.Calendars.Popups.PASessionPeriodBalancesPopup;
using Loop.Presentation.Common.Popups;
using Loop.Presentation.Common.Popups.ConfirmationPopup;
using Loop.Presentation.DeleteAccount.DeleteAccountPopup;
using Loop.Presentation.PayPeriodConfirmation;
using Loop.Presentation.PayPeriodConfirmation.Popups;
using Loop.Presentation.Swaps.FilterSwapCandidateDuties;
using Loop.Presentation.Swaps.Popups;
using Loop.Presentation.Swaps.Popups.FilterCandidateDuties;
using Loop.Presentation.Swaps.ReceivedSwapRequestDetails;
using Loop.Presentation.Swaps.SentSwapRequestDetails;
using Loop.Presentation.Swaps.Services;
using Loop.Presentation.Swaps.SwapRequests;
using Loop.Presentation.Swaps.SwapsCalendar;
using Loop.Presentation.Swaps.SwapsCommandStatus;
using Loop.Presentation.Swaps.SwapsSummary;
using Loop.Presentation.Swaps.SwapsWeek;
using Loop.Presentation.Timesheets;
using Loop.Presentation.Timesheets.AddTimesheetDuty;
using Loop.Presentation.Timesheets.AddTimesheetUnavailability;
using Loop.Presentation.Timesheets.AvailableShiftTypes;
using Loop.Presentation.Timesheets.EditTimesheetDuty;
using Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.AddAllowance;
using Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.AddAllowancePopup.Rates.AllowanceRatesPopup;
using Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.AddAllowancePopup.Reasons.AllowanceReasonsPopup;
using Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.EditAndDeleteAllowance;
using Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.AddOvertime;
using Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.AddOvertimePopup.Rates.OvertimeRatesPopup;
using Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.AddOvertimePopup.Reasons.OvertimeReasonsPopup;
using Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.EditAndDeleteOvertime;
using Loop.Presentation.Timesheets.EditTimesheetUnavailability;
using Loop.Presentation.Timesheets.Popups;
using Microsoft.Extensions.DependencyInjection;

namespace Loop.App.IoC
{
    /// <summary>
    /// Static holder for the extension method below; it has no fields, so calling the method
    /// changes only the collection passed in.
    /// </summary>
    public static class PresentationComponentsInstaller
    {
        /// <summary>
        /// Call this while the container is still being configured; registrations added after the
        /// service provider is built are not seen by that provider. The blocks do not depend on
        /// each other, so their order matters only if one service type is registered twice, in
        /// which case resolving a single service yields the last registration. Calling this method
        /// twice would add every registration a second time.
        /// </summary>
        public static void ConfigurePresentationComponents(this IServiceCollection services)
        {
            // The view model is written with its namespace, so the route binds to the
            // Presentation.DeleteAccount.DeleteAccountPopup type whatever else the using list
            // imports.
            services.RegisterForNavigation<DeleteAccountPopupPage, Presentation.DeleteAccount.DeleteAccountPopup.DeleteAccountPopupViewModel>("DeleteAccountPopup");
            // Transient lifetime means the container builds a new presenter for every resolution
            // and never hands one instance to two consumers; the navigator on the next line
            // follows the same rule.
            services.AddTransient<IDeleteAccountPopupPresenter, DeleteAccountPopupPresenter>();
            services.AddTransient<IDeleteAccountPopupNavigator, DeleteAccountPopupNavigator>();

            // The calendar and common popups from here down to RemoveExternalCalendarPopup use
            // literal routes equal to the page name without its Page suffix. Renaming a page class
            // leaves its route unchanged, but the compiler will not catch a mistyped route string
            // in a caller.
            services.RegisterForNavigation<CalendarsPopupPage, CalendarsPopupViewModel>("CalendarsPopup");
            services.AddTransient<ICalendarsPopupPresenter, CalendarsPopupPresenter>();
            services.AddTransient<ICalendarsPopupNavigator, CalendarsPopupNavigator>();

            services.RegisterForNavigation<ExternalCalendarColorPopupPage, ExternalCalendarColorPopupViewModel>("ExternalCalendarColorPopup");
            services.AddTransient<IExternalCalendarColorPopupPresenter, ExternalCalendarColorPopupPresenter>();
            services.AddTransient<IExternalCalendarColorPopupNavigator, ExternalCalendarColorPopupNavigator>();

            services.RegisterForNavigation<AddExternalCalendarPopupPage, AddExternalCalendarPopupViewModel>("AddExternalCalendarPopup");
            services.AddTransient<IAddExternalCalendarPopupPresenter, AddExternalCalendarPopupPresenter>();
            services.AddTransient<IAddExternalCalendarPopupNavigator, AddExternalCalendarPopupNavigator>();

            // ErrorMessagePopup has its own route, view model, presenter and navigator, separate
            // from CommonErrorPopup further down. Changing one leaves the other as it is.
            services.RegisterForNavigation<ErrorMessagePopupPage, ErrorMessagePopupViewModel>("ErrorMessagePopup");
            services.AddTransient<IErrorMessagePopupPresenter, ErrorMessagePopupPresenter>();
            services.AddTransient<IErrorMessagePopupNavigator, ErrorMessagePopupNavigator>();

            services.RegisterForNavigation<RemoveExternalCalendarPopupPage, RemoveExternalCalendarPopupViewModel>("RemoveExternalCalendarPopup");
            services.AddTransient<IRemoveExternalCalendarPopupPresenter, RemoveExternalCalendarPopupPresenter>();
            services.AddTransient<IRemoveExternalCalendarPopupNavigator, RemoveExternalCalendarPopupNavigator>();


            // This literal keeps the Page suffix, unlike most literal routes above, so callers
            // must use "TimesheetsPage" exactly.
            services.RegisterForNavigation<TimesheetsPage, TimesheetsViewModel>("TimesheetsPage");
            services.AddTransient<ITimesheetsPresenter, TimesheetsPresenter>();
            services.AddTransient<ITimesheetsNavigator, TimesheetsNavigator>();

            // The route "SelectPostingPopup" does not follow the page name PostingsPopupPage, and
            // the view model is qualified to pick the Presentation.Timesheets.Popups type. The
            // presenter and navigator interfaces use the singular IPostingPopup names.
            services.RegisterForNavigation<PostingsPopupPage, Presentation.Timesheets.Popups.PostingsPopupViewModel>("SelectPostingPopup");
            services.AddTransient<IPostingPopupPresenter, PostingPopupPresenter>();
            services.AddTransient<IPostingPopupNavigator, PostingPopupNavigator>();

            // PostingWeeksPopupPage is also reached through a Select-prefixed route, so the route
            // has to be read from here rather than derived from the class name.
            services.RegisterForNavigation<PostingWeeksPopupPage, PostingWeeksPopupViewModel>("SelectPostingWeeksPopup");
            services.AddTransient<IPostingWeeksPopupPresenter, PostingWeeksPopupPresenter>();
            services.AddTransient<IPostingWeeksPopupNavigator, PostingWeeksPopupNavigator>();

            services.RegisterForNavigation<TimesheetsActionPopupPage, TimesheetsActionPopupViewModel>("TimesheetsActionPopup");
            services.AddTransient<ITimesheetsActionPopupPresenter, TimesheetsActionPopupPresenter>();
            services.AddTransient<ITimesheetsActionPopupNavigator, TimesheetsActionPopupNavigator>();

            services.RegisterForNavigation<AvailableShiftTypesPage, AvailableShiftTypesViewModel>("AvailableShiftTypes");
            services.AddTransient<IAvailableShiftTypesPresenter, AvailableShiftTypesPresenter>();
            services.AddTransient<IAvailableShiftTypesNavigator, AvailableShiftTypesNavigator>();

            // In this block the navigator is registered before the presenter. Because the two are
            // different service types, the order has no effect on resolution.
            services.RegisterForNavigation<CommonSuccessPopupPage, SuccessPopupViewModel>("CommonSuccessPopup");
            services.AddTransient<ISuccessPopupNavigator, SuccessPopupNavigator>();
            services.AddTransient<ISuccessPopupPresenter, SuccessPopupPresenter>();

            // ErrorPopupViewModel is also bound to SwapsViolationPopupPage further down. Any
            // IErrorPopupPresenter or IErrorPopupNavigator resolved for either route comes from
            // the two lines after this one.
            services.RegisterForNavigation<CommonErrorPopupPage, ErrorPopupViewModel>("CommonErrorPopup");
            services.AddTransient<IErrorPopupPresenter, ErrorPopupPresenter>();
            services.AddTransient<IErrorPopupNavigator, ErrorPopupNavigator>();

            services.RegisterForNavigation<AddTimesheetDutyPage, AddTimesheetDutyViewModel>("AddTimesheetDuty");
            services.AddTransient<IAddTimesheetDutyPresenter, AddTimesheetDutyPresenter>();
            services.AddTransient<IAddTimesheetDutyNavigator, AddTimesheetDutyNavigator>();

            services.RegisterForNavigation<EditTimesheetDutyPage, EditTimesheetDutyViewModel>("EditTimesheetDuty");
            services.AddTransient<IEditTimesheetDutyPresenter, EditTimesheetDutyPresenter>();
            services.AddTransient<IEditTimesheetDutyNavigator, EditTimesheetDutyNavigator>();

            services.RegisterForNavigation<AddTimesheetUnavailabilityPage, AddTimesheetUnavailabilityViewModel>("AddTimesheetUnavailability");
            services.AddTransient<IAddTimesheetUnavailabilityPresenter, AddTimesheetUnavailabilityPresenter>();
            services.AddTransient<IAddTimesheetUnavailabilityNavigator, AddTimesheetUnavailabilityNavigator>();

            services.RegisterForNavigation<UnavailabilityReasonsPopupPage, UnavailabilityReasonsPopupViewModel>("UnavailabilityReasonsPopup");
            services.AddTransient<IUnavailabilityReasonsPopupPresenter, UnavailabilityReasonsPopupPresenter>();
            services.AddTransient<IUnavailabilityReasonsPopupNavigator, UnavailabilityReasonsPopupNavigator>();

            // The overtime reasons route is a literal, while the matching allowance route below
            // comes from NavigationRoutes.AllowanceReasons. A rename has to follow whichever
            // source each route uses.
            services.RegisterForNavigation<OvertimeReasonsPopupPage, OvertimeReasonsPopupViewModel>("OvertimeReasons");
            services.AddTransient<IOvertimeReasonsPopupPresenter, OvertimeReasonsPopupPresenter>();
            services.AddTransient<IOvertimeReasonsPopupNavigator, OvertimeReasonsPopupNavigator>();

            // A NavigationRoutes constant gives registration and any caller using the same
            // constant one shared string, so the two cannot drift apart the way literal routes
            // can.
            services.RegisterForNavigation<AllowanceReasonsPopupPage, AllowanceReasonsPopupViewModel>(NavigationRoutes.AllowanceReasons);
            services.AddTransient<IAllowanceReasonsPopupPresenter, AllowanceReasonsPopupPresenter>();
            services.AddTransient<IAllowanceReasonsPopupNavigator, AllowanceReasonsPopupNavigator>();

            services.RegisterForNavigation<AddOvertimePage, AddOvertimeViewModel>("AddOvertime");
            services.AddTransient<IAddOvertimePresenter, AddOvertimePresenter>();
            services.AddTransient<IAddOvertimeNavigator, AddOvertimeNavigator>();

            services.RegisterForNavigation<AddAllowancePage, AddAllowanceViewModel>(NavigationRoutes.AddAllowance);
            services.AddTransient<IAddAllowancePresenter, AddAllowancePresenter>();
            services.AddTransient<IAddAllowanceNavigator, AddAllowanceNavigator>();

            services.RegisterForNavigation<EditTimesheetUnavailabilityPage, EditTimesheetUnavailabilityViewModel>("EditTimesheetUnavailability");
            services.AddTransient<IEditTimesheetUnavailabilityPresenter, EditTimesheetUnavailabilityPresenter>();
            // The navigator interface and class are named IEditTimesheeUnavailabilityNavigator and
            // EditTimesheeUnavailabilityNavigator. Code that injects this navigator must use these
            // exact names.
            services.AddTransient<IEditTimesheeUnavailabilityNavigator, EditTimesheeUnavailabilityNavigator>();

            // The rates popups mirror the reasons popups: overtime uses a literal route and
            // allowance uses a NavigationRoutes constant.
            services.RegisterForNavigation<OvertimeRatesPopupPage, OvertimeRatesPopupViewModel>("OvertimeRatesPopup");
            services.AddTransient<IOvertimeRatesPopupPresenter, OvertimeRatesPopupPresenter>();
            services.AddTransient<IOvertimeRatesPopupNavigator, OvertimeRatesPopupNavigator>();

            services.RegisterForNavigation<AllowanceRatesPopupPage, AllowanceRatesPopupViewModel>(NavigationRoutes.AllowanceRatesPopup);
            services.AddTransient<IAllowanceRatesPopupPresenter, AllowanceRatesPopupPresenter>();
            services.AddTransient<IAllowanceRatesPopupNavigator, AllowanceRatesPopupNavigator>();

            // The page class is OvertimeActions, without a Page suffix, while its view model and
            // services are named TimesheetsOvertimePopup. Route, page and view model names
            // therefore differ from one another.
            services.RegisterForNavigation<OvertimeActions, TimesheetsOvertimePopupViewModel>("OvertimeActions");
            services.AddTransient<ITimesheetsOvertimePopupPresenter, TimesheetsOvertimePopupPresenter>();
            services.AddTransient<ITimesheetsOvertimePopupNavigator, TimesheetsOvertimePopupNavigator>();

            // The allowance actions block pairs the same way: the page AllowanceActions goes with
            // TimesheetsAllowancePopup types, under a NavigationRoutes constant.
            services.RegisterForNavigation<AllowanceActions, TimesheetsAllowancePopupViewModel>(NavigationRoutes.AllowanceActions);
            services.AddTransient<ITimesheetsAllowancePopupPresenter, TimesheetsAllowancePopupPresenter>();
            services.AddTransient<ITimesheetsAllowancePopupNavigator, TimesheetsAllowancePopupNavigator>();

            services.RegisterForNavigation<ConfirmationPopupPage, ConfirmationPopupViewModel>("ConfirmationPopup");
            services.AddTransient<IConfirmationPopupPresenter, ConfirmationPopupPresenter>();
            services.AddTransient<IConfirmationPopupNavigator, ConfirmationPopupNavigator>();

            // The three balance popups from the calendar namespaces follow the usual pattern. The
            // last two register the navigator before the presenter, which has no effect because
            // the service types differ.
            services.RegisterForNavigation<NetHoursLeftPopupPage, NetHoursLeftPopupViewModel>("NetHoursLeftPopup");
            services.AddTransient<INetHoursLeftPopupPresenter, NetHoursLeftPopupPresenter>();
            services.AddTransient<INetHoursLeftPopupNavigator, NetHoursLeftPopupNavigator>();

            services.RegisterForNavigation<NormPeriodBalancesPopupPage, NormPeriodBalancePopupViewModel>("NormPeriodBalancesPopup");
            services.AddTransient<INormPeriodBalancePopupNavigator, NormPeriodBalancePopupNavigator>();
            services.AddTransient<INormPeriodBalancePopupPresenter, NormPeriodBalancePopupPresenter>();

            services.RegisterForNavigation<PASessionPeriodBalancesPopupPage, PASessionPeriodBalancesPopupViewModel>("PASessionPeriodBalancesPopup");
            services.AddTransient<IPASessionPeriodBalancesPopupNavigator, PASessionPeriodBalancesPopupNavigator>();
            services.AddTransient<IPASessionPeriodBalancesPopupPresenter, PASessionPeriodBalancesPopupPresenter>();

            // The first two swap routes keep the Page suffix in literal strings. Later swap routes
            // switch to nameof, which keeps each route equal to its class name.
            services.RegisterForNavigation<SwapsSummaryPage, SwapsSummaryViewModel>("SwapsSummaryPage");
            services.AddTransient<ISwapsSummaryPresenter, SwapsSummaryPresenter>();
            services.AddTransient<ISwapsSummaryNavigator, SwapsSummaryNavigator>();

            services.RegisterForNavigation<SwapsCalendarPage, SwapsCalendarViewModel>("SwapsCalendarPage");
            services.AddTransient<ISwapsCalendarPresenter, SwapsCalendarPresenter>();
            services.AddTransient<ISwapsCalendarNavigator, SwapsCalendarNavigator>();

            // Only the page and view model are registered for the date picker; this method adds no
            // presenter or navigator for it.
            services.RegisterForNavigation<DatePickerPopupPage, DatePickerPopupViewModel>(nameof(DatePickerPopupPage));

            // nameof is evaluated at compile time and yields only the simple class name, here
            // "SwapsWeekPage". Renaming the class changes the route, and a caller holding a
            // literal copy of the old name would then no longer match.
            services.RegisterForNavigation<SwapsWeekPage, SwapsWeekViewModel>(nameof(SwapsWeekPage));
            services.AddTransient<ISwapsWeekPresenter, SwapsWeekPresenter>();
            services.AddTransient<ISwapsWeekNavigator, SwapsWeekNavigator>();

            // This page reuses ErrorPopupViewModel under its own route, so it shares the view
            // model type and its presenter and navigator registrations with CommonErrorPopup
            // above.
            services.RegisterForNavigation<SwapsViolationPopupPage, ErrorPopupViewModel>(nameof(SwapsViolationPopupPage));

            services.RegisterForNavigation<SwapRequestsPage, SwapRequestsViewModel>(nameof(SwapRequestsPage));
            services.AddTransient<ISwapRequestsPresenter, SwapRequestsPresenter>();
            services.AddTransient<ISwapRequestsNavigator, SwapRequestsNavigator>();

            services.RegisterForNavigation<SentSwapRequestDetailsPage, SentSwapRequestDetailsViewModel>(nameof(SentSwapRequestDetailsPage));
            services.AddTransient<ISentSwapRequestDetailsPresenter, SentSwapRequestDetailsPresenter>();
            services.AddTransient<ISentSwapRequestDetailsNavigator, SentSwapRequestDetailsNavigator>();

            // The swap requests confirmation popup has its own view model and services, apart from
            // the common ConfirmationPopup registered earlier.
            services.RegisterForNavigation<SwapRequestsConfirmationPopupPage, SwapRequestsConfirmationPopupViewModel>(nameof(SwapRequestsConfirmationPopupPage));
            services.AddTransient<ISwapRequestsConfirmationPopupPresenter, SwapRequestsConfirmationPopupPresenter>();
            services.AddTransient<ISwapRequestsConfirmationPopupNavigator, SwapRequestsConfirmationPopupNavigator>();

            services.RegisterForNavigation<ReceivedSwapRequestDetailsPage, ReceivedSwapRequestDetailsViewModel>(nameof(ReceivedSwapRequestDetailsPage));
            services.AddTransient<IReceivedSwapRequestDetailsPresenter, ReceivedSwapRequestDetailsPresenter>();
            services.AddTransient<IReceivedSwapRequestDetailsNavigator, ReceivedSwapRequestDetailsNavigator>();


            services.RegisterForNavigation<SwapsCommandStatusPage, SwapsCommandStatusViewModel>(nameof(SwapsCommandStatusPage));
            services.AddTransient<ISwapsCommandStatusPresenter, SwapsCommandStatusPresenter>();
            services.AddTransient<ISwapsCommandStatusNavigator, SwapsCommandStatusNavigator>();


            services.RegisterForNavigation<FilterSwapCandidateDutiesPage, FilterSwapCandidateDutiesViewModel>(nameof(FilterSwapCandidateDutiesPage));
            services.AddTransient<IFilterSwapCandidateDutiesPresenter, FilterSwapCandidateDutiesPresenter>();
            services.AddTransient<IFilterSwapCandidateDutiesNavigator, FilterSwapCandidateDutiesNavigator>();

            services.RegisterForNavigation<SwapCandidateDutiesFilterOptionPopupPage, SwapCandidateDutiesFilterOptionPopupViewModel>(nameof(SwapCandidateDutiesFilterOptionPopupPage));
            services.AddTransient<ISwapCandidateDutiesFilterOptionPopupPresenter, SwapCandidateDutiesFilterOptionPopupPresenter>();
            services.AddTransient<ISwapCandidateDutiesFilterOptionPopupNavigator, SwapCandidateDutiesFilterOptionPopupNavigator>();
            // Singleton lifetime: one SwapCandidateSearchGroupingService is created on first
            // resolution and shared by every consumer for the container's life. Any state it holds
            // carries across screens and navigations, and every transient that takes it as a
            // dependency receives that same instance.
            services.AddSingleton<ISwapCandidateSearchGroupingService, SwapCandidateSearchGroupingService>();

            // The unit status popup uses a NavigationRoutes constant, like the allowance routes,
            // rather than a literal or nameof.
            services.RegisterForNavigation<SelectUnitStatusPopupPage, SelectUnitStatusPopupViewModel>(NavigationRoutes.SelectUnitStatusPopup);
            services.AddTransient<ISelectUnitStatusPopupPresenter, SelectUnitStatusPopupPresenter>();
            services.AddTransient<ISelectUnitStatusPopupNavigator, SelectUnitStatusPopupNavigator>();

            // The view model here is qualified as ViewModels.BankDuties, and no presenter or
            // navigator is registered for this page in this method.
            services.RegisterForNavigation<AvailableBankDutiesPage, ViewModels.BankDuties.AvailableBankDutiesViewModel>(NavigationRoutes.AvailableBankDuties);

            // The route "PayPeriodConfirmationPage" drops the Person prefix used by the page and
            // view model names, so callers must use this string and not the class name.
            services.RegisterForNavigation<PersonPayPeriodConfirmationPage, PersonPayPeriodConfirmationViewModel>("PayPeriodConfirmationPage");
            services.AddTransient<IPersonPayPeriodConfirmationPresenter, PersonPayPeriodConfirmationPresenter>();
            services.AddTransient<IPersonPayPeriodConfirmationNavigator, PersonPayPeriodConfirmationNavigator>();

            // The month and year popups for historical confirmations use nameof routes, so each
            // route equals its page class name exactly as spelled.
            services.RegisterForNavigation<SelectMonthForHistoricalPayPeriodConfirmationsPopup, SelectMonthForHistoricalPayPeriodConfirmationsPopupViewModel>(nameof(SelectMonthForHistoricalPayPeriodConfirmationsPopup));
            services.AddTransient<ISelectMonthForHistoricalPayPeriodConfirmationsPopupPresenter, SelectMonthForHistoricalPayPeriodConfirmationsPopupPresenter>();
            services.AddTransient<ISelectMonthForHistoricalPayPeriodConfirmationsPopupNavigator, SelectMonthForHistoricalPayPeriodConfirmationsPopupNavigator>();

            // The page class is spelled SelectYearForHistoricalPayPeriodConfrimationsPopup, while
            // its view model and services use Confirmations. nameof makes the route that exact
            // class name, so a caller passing a literal must match it letter for letter.
            services.RegisterForNavigation<SelectYearForHistoricalPayPeriodConfrimationsPopup, SelectYearForHistoricalPayPeriodConfirmationsPopupViewModel>(nameof(SelectYearForHistoricalPayPeriodConfrimationsPopup));
            services.AddTransient<ISelectYearForHistoricalPayPeriodConfirmationsPopupPresenter, SelectYearForHistoricalPayPeriodConfirmationsPopupPresenter>();
            services.AddTransient<ISelectYearForHistoricalPayPeriodConfirmationsPopupNavigator, SelectYearForHistoricalPayPeriodConfirmationsPopupNavigator>();

            // This literal drops the Page suffix of PersonPayPeriodConfirmationsRosterPage, unlike
            // the pay period route above, which keeps it.
            services.RegisterForNavigation<PersonPayPeriodConfirmationsRosterPage, PersonPayPeriodConfirmationsRosterViewModel>("PersonPayPeriodConfirmationsRoster");
            services.AddTransient<IPersonPayPeriodConfirmationsRosterPresenter, PersonPayPeriodConfirmationsRosterPresenter>();
            services.AddTransient<IPersonPayPeriodConfirmationsRosterNavigator, PersonPayPeriodConfirmationsRosterNavigator>();

            services.RegisterForNavigation<PersonPayPeriodConfirmationDisagreeCommentsPage, PersonPayPeriodConfirmationDisagreeCommentsViewModel>("PersonPayPeriodConfirmationDisagreeComments");
            services.AddTransient<IPersonPayPeriodConfirmationDisagreeCommentsPresenter, PersonPayPeriodConfirmationDisagreeCommentsPresenter>();
            services.AddTransient<IPersonPayPeriodConfirmationDisagreeCommentsNavigator, PersonPayPeriodConfirmationDisagreeCommentsNavigator>();

            // The agree step is registered as a popup page, while the disagree comments route
            // above is a full page. Both use the usual transient presenter and navigator pair.
            services.RegisterForNavigation<PersonPayPeriodConfirmationAgreePopupPage, PersonPayPeriodConfirmationAgreePopupViewModel>("PersonPayPeriodConfirmationAgreePopup");
            services.AddTransient<IPersonPayPeriodConfirmationAgreePopupPresenter, PersonPayPeriodConfirmationAgreePopupPresenter>();
            services.AddTransient<IPersonPayPeriodConfirmationAgreePopupNavigator, PersonPayPeriodConfirmationAgreePopupNavigator>();
        }
    }
}
