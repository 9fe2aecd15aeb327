/*
 * Registers the roster feature's mappers, validators, swap-candidate filtering and services with
 * the Microsoft dependency injection container through one extension method on IServiceCollection.
 * It has to run on the collection before the service provider is built, because registrations
 * added later are not seen by that provider. Nearly every type is a singleton, so one instance is
 * created on first resolution and shared by every consumer for the provider's lifetime. Only the
 * call-out mapper, the call-out validator and the record-availability service are transient. The
 * container resolves lazily, so the order of these calls places no limit on which registered types
 * a service can depend on.
 */
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Mappers.Implementations;
using Loop.Core.Roster.Models.Swaps.SwapsPotentialCandidates;
using Loop.Core.Roster.Services;
using Loop.Core.Roster.Services.Implementations;
using Loop.Core.Roster.Validation;
using Loop.Core.Roster.Validation.Implementations;
using Microsoft.Extensions.DependencyInjection;

namespace Loop.App.IoC
{
    /// <summary>
    /// Static because C# only allows extension methods in static, non-generic classes.
    /// </summary>
    public static class RosterServicesInstaller
    {
        /// <summary>
        /// Calling this twice adds every registration again. Resolving a single instance then
        /// returns the last one added, while resolving an IEnumerable of the interface yields both.
        /// </summary>
        public static void ConfigureRosterServices(this IServiceCollection services)
        {
            // As singletons, these mappers are shared across all callers and threads, so any state
            // an implementation keeps is shared as well.
            services.AddSingleton<IRosterIconMapper, RosterIconMapper>();
            services.AddSingleton<IRosterCommonMapper, RosterCommonMapper>();
            services.AddSingleton<IRosterCommandMapper, RosterCommandMapper>();
            services.AddSingleton<IHealthRosterSettingsMapper, HealthRosterSettingsMapper>();
            services.AddSingleton<IDutyAllowanceMapper, DutyAllowanceMapper>();
            services.AddSingleton<IDutyLocationMapper, DutyLocationMapper>();
            services.AddSingleton<IDutyMapper, DutyMapper>();
            services.AddSingleton<IDutyNoteMapper, DutyNoteMapper>();
            services.AddSingleton<IDutyOvertimeMapper, DutyOvertimeMapper>();
            services.AddSingleton<IDutyPayFlagMapper, DutyPayFlagMapper>();
            services.AddSingleton<IDutyRestPeriodMapper, DutyRestPeriodMapper>();
            services.AddSingleton<IDutyNoticeMapper, DutyNoticeMapper>();
            services.AddSingleton<IPersonalRosterMapper, PersonalRosterMapper>();
            services.AddSingleton<IPrivateSectionMapper, PrivateSectionMapper>();
            services.AddSingleton<IRosterAppFeatureMapper, RosterAppFeatureMapper>();
            services.AddSingleton<ITeamRosterFilterMapper, TeamRosterFilterMapper>();
            services.AddSingleton<ITeamRosterMapper, TeamRosterMapper>();
            services.AddSingleton<IUserRosterMapper, UserRosterMapper>();
            services.AddSingleton<IRequestDutyRosterMapper, RequestDutyRosterMapper>();
            services.AddSingleton<IRequestDutyMapper, RequestDutyMapper>();
            services.AddSingleton<IOtherStaffMapper, OtherStaffMapper>();
            services.AddSingleton<IOtherStaffDutyMapper, OtherStaffDutyMapper>();
            services.AddSingleton<IAssignedStaffMapper, AssignedStaffMapper>();

            // Activity, location, unit and on-call mappers continue the same singleton pattern,
            // with the call-out mapper below as the exception.
            services.AddSingleton<IActivityDetailsMapper, ActivityDetailsMapper>();
            services.AddSingleton<ILocationRosterMapper, LocationRosterMapper>();
            services.AddSingleton<IUnitMapper, UnitMapper>();
            services.AddSingleton<IOnCallDutyMapper, OnCallDutyMapper>();
            // Transient: a new CallOutMapper is built on every resolution. A singleton that takes
            // it as a constructor dependency still keeps the one instance it received for its own
            // lifetime.
            services.AddTransient<ICallOutMapper, CallOutMapper>();
            services.AddSingleton<ILeaveMapper, LeaveMapper>();
            services.AddSingleton<ILeaveEntitlementMapper, LeaveEntitlementMapper>();
            services.AddSingleton<ILeaveEntitlementEpisodeMapper, LeaveEntitlementEpisodeMapper>();
            services.AddSingleton<IRequestLeaveMapper, RequestLeaveMapper>();
            services.AddSingleton<IOtherStaffLeaveMapper, OtherStaffLeaveMapper>();
            services.AddSingleton<IHealthRosterReferenceDataMapper, HealthRosterReferenceDataMapper>();
            services.AddSingleton<IAvailableBankDutyMapper, AvailableBankDutyMapper>();
            services.AddSingleton<IAvailableBankDutyFilterMapper, AvailableBankDutyFilterMapper>();
            services.AddSingleton<ITimesheetsMapper, TimesheetsMapper>();
            services.AddSingleton<ITimeClockMapper, TimeClockMapper>();
            // A validator sits among the mappers and is also transient, so each resolution gets a
            // fresh CallOutValidator.
            services.AddTransient<ICallOutValidator, CallOutValidator>();
            services.AddSingleton<ICloudStaffMapper, CloudStaffMapper>();
            services.AddSingleton<IAvailableVacantShiftsMapper, AvailableVacantShiftsMapper>();
            services.AddSingleton<IAvailabilitiesMapper, AvailabilitiesMapper>();

            services.AddSingleton<IExternalCalendarMapper, ExternalCalendarMapper>();

            services.AddSingleton<ISwapMapper, SwapMapper>();

            // Service registrations begin here. Their constructor dependencies, such as the
            // mappers above, are matched by interface when the service is first requested.
            services.AddSingleton<IHealthRosterSettingsService, HealthRosterSettingsService>();
            services.AddSingleton<IHealthRosterReferenceDataService, HealthRosterReferenceDataService>();
            services.AddSingleton<IHealthRosterPublicHolidayService, HealthRosterPublicHolidayService>();
            services.AddSingleton<IRosterItemAppFeatureService, RosterItemAppFeatureService>();
            services.AddSingleton<IRosterMenuService, RosterMenuService>();
            services.AddSingleton<ICalendarService, CalendarService>();

            services.AddSingleton<IPersonalRosterService, PersonalRosterService>();
            services.AddSingleton<IPersonalRosterFilterService, PersonalRosterFilterService>();

            services.AddSingleton<ITeamRosterService, TeamRosterService>();
            services.AddSingleton<ITeamRosterFilterService, TeamRosterFilterService>();
            services.AddSingleton<IUserRosterService, UserRosterService>();
            services.AddSingleton<IRequestDutyService, RequestDutyService>();
            services.AddSingleton<ILocationRosterService, LocationRosterService>();
            services.AddSingleton<IOnCallDutyService, OnCallDutyService>();
            services.AddSingleton<ILeaveService, LeaveService>();
            services.AddSingleton<IRequestLeaveService, RequestLeaveService>();
            services.AddSingleton<IStaffMemberService, StaffMemberService>();
            services.AddSingleton<IBankDutiesService, BankDutiesService>();
            services.AddSingleton<IBankDutiesFilterService, BankDutiesFilterService>();
            services.AddSingleton<IUnitPreferenceFilterService, UnitPreferenceFilterService>();
            // The only transient service: every request for IRecordAvailabilityService constructs
            // a new RecordAvailabilityService, unlike the shared singletons around it.
            services.AddTransient<IRecordAvailabilityService, RecordAvailabilityService>();
            services.AddSingleton<ITimesheetsService, TimesheetsService>();
            services.AddSingleton<ICloudStaffService, CloudStaffService>();
            services.AddSingleton<ICloudStaffFilterService, CloudStaffFilterService>();
            services.AddSingleton<ITimeClockService, TimeClockService>();
            services.AddSingleton<IExternalCalendarService, ExternalCalendarService>();
            services.AddSingleton<IEmployeeAccessClientService, EmployeeAccessClientService>();

            // The confirmation service is registered before its mapper. This is safe because
            // nothing is constructed until resolution, by which time both registrations exist.
            services.AddSingleton<IPersonPayPeriodConfirmationsService, PersonPayPeriodConfirmationsService>();
            services.AddSingleton<IPersonPayPeriodConfirmationsMapper, PersonPayPeriodConfirmationsMapper>();
            services.AddSingleton<IPayPeriodConfirmationHistoricalTabFilterService, PayPeriodConfirmationHistoricalTabFilterService>();

            services.AddSingleton<ISwapService, SwapService>();
            // Swap candidate filtering is registered as a singleton next to the swap service, so
            // one shared instance serves every swap search.
            services.AddSingleton<ISwapCandidateSearchFiltering, SwapCandidateSearchFiltering>();
        }
    }
}
