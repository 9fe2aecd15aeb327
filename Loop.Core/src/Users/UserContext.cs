/*
 * Exposes the signed-in user's state as properties that each read or write one key in a single
 * named settings group, so nothing is cached in the object and every read goes to the settings
 * service. AcceptIdentificationAsync writes a whole identification into that group and then saves
 * the user's customers through SetOrganizations, while Clear wipes the group. The push
 * notification token is kept in secure storage instead, and Clear does not call that service. Each
 * property read passes a per-key default declared here as the fallback.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Authentication;
using Loop.Core.Customers;

namespace Loop.Core.Users
{
    public class UserContext : IUserContext
    {
        /// <summary>
        /// Name of the settings group that holds every key below except the notification token;
        /// Clear removes this group as a whole.
        /// </summary>
        private const string UserContextSharedName = "user_context_settings";
        /// <summary>
        /// Key for the notification token in secure storage, not in the settings group.
        /// </summary>
        private const string NotificationTokenKey = "push_notification_token";
        private const string IdKey = "user_id_key";
        private const string HealthRosterPersonIdKey = "health_roster_person_id_key";
        private const string LoggedInKey = "user_is_logged_in_key";
        private const string UnconnectedLoggedInKey = "user_unconnected_logged_in";
        private const string AccessAllowedKey = "user_access_allowed_key";
        private const string IsAccountVerifiedKey = "user_is_account_verified_key";
        private const string TermsAndConditionsAcceptedKey = "user_ts_and_cs_accepted_key";
        private const string BlockedKey = "user_blocked_key";
        private const string NeedsPasswordResetKey = "user_needs_password_reset_key";
        private const string TaskBoardsEnabledKey = "user_taskboards_enabled_key";
        private const string PagesEnabledKey = "user_pages_enabled_key";
        private const string SupportHubEnabledKey = "user_support_hub_enabled_key";
        private const string CareerZoneEnabledKey = "user_career_zone_enabled_key";
        private const string AnonymousReportingEnabledKey = "user_anonymous_reporting_enabled_key";
        private const string EmailKey = "user_email_key";
        private const string ImageUrlKey = "user_image_url_key";
        private const string PrimaryCustomerCodeKey = "user_customer_code_key";
        private const string IsSingleTrustKey = "is_single_trust_key";
        private const string DisplayNameKey = "user_display_name_key";
        private readonly ISettingsService _settingsService;
        private readonly ISecureStorageService _secureStorageService;
        private readonly ICustomerStorage _customerStorage;

        /// <summary>
        /// Key for the notification registration flag; its fallback is written inline as false in
        /// the property rather than declared as a field below.
        /// </summary>
        private const string IsRegisteredForNotificationsKey = "is_reg_pn";

        /// <summary>
        /// Fallback for Id, passed to the settings read so that -1 is returned when no user id is
        /// available.
        /// </summary>
        private static readonly int IdDefault = -1;
        /// <summary>
        /// HealthRosterPersonId falls back to null, and AcceptIdentificationAsync never writes it,
        /// so only its setter fills it.
        /// </summary>
        private static readonly string HealthRosterPersonIdDefault = null;
        private static readonly bool LoggedInDefault = false;
        private static readonly bool UnconnectedLoggedInDefault = false;
        private static readonly bool AccessAllowedDefault = false;
        private static readonly bool IsAccountVerifiedDefault = false;
        private static readonly bool TermsAndConditionsAcceptedDefault = false;
        private static readonly bool BlockedDefault = false;
        private static readonly bool NeedsPasswordResetDefault = false;
        private static readonly bool TaskBoardEnabledDefault = false;
        private static readonly bool PagesEnabledDefault = false;
        private static readonly bool SupportHubEnabledDefault = false;
        private static readonly bool CareerZoneEnabledDefault = false;
        private static readonly bool AnonymousReportingEnabledDefault = false;

        private static readonly bool IsSingleTrustDefault = false;

        /// <summary>
        /// String fallbacks are empty rather than null, so Email, ImageUrl, PrimaryCustomerCode and
        /// DisplayName pass an empty string to each read.
        /// </summary>
        private static readonly string EmailDefault = string.Empty;
        private static readonly string ImageUrlDefault = string.Empty;
        private static readonly string PrimaryCustomerCodeDefault = string.Empty;
        private static readonly string DisplayNameDefault = string.Empty;

        public UserContext(ISettingsService settingsService, ISecureStorageService secureStorageService, ICustomerStorage customerStorage)
        {
            _settingsService = settingsService;
            _secureStorageService = secureStorageService;
            _customerStorage = customerStorage;
        }

        /// <summary>
        /// Id has no setter; within this class it is written only by AcceptIdentificationAsync and
        /// removed only by Clear.
        /// </summary>
        public int Id => _settingsService.Get(IdKey, IdDefault, UserContextSharedName);

        /// <summary>
        /// A new identification leaves this stored value in place, because
        /// AcceptIdentificationAsync does not include this key.
        /// </summary>
        public string HealthRosterPersonId
        {
            get => _settingsService.Get(HealthRosterPersonIdKey, HealthRosterPersonIdDefault, UserContextSharedName);
            set => _settingsService.Set(HealthRosterPersonIdKey, value, UserContextSharedName);
        }

        /// <summary>
        /// These read-only flags mirror the last accepted identification; in this class only
        /// AcceptIdentificationAsync writes them.
        /// </summary>
        public bool AccessAllowed => _settingsService.Get(AccessAllowedKey, AccessAllowedDefault, UserContextSharedName);
        public bool IsAccountVerified => _settingsService.Get(IsAccountVerifiedKey, IsAccountVerifiedDefault, UserContextSharedName);
        public bool TermsAndConditionsAccepted => _settingsService.Get(TermsAndConditionsAcceptedKey, TermsAndConditionsAcceptedDefault, UserContextSharedName);
        public bool Blocked => _settingsService.Get(BlockedKey, BlockedDefault, UserContextSharedName);
        public bool NeedsPasswordReset => _settingsService.Get(NeedsPasswordResetKey, NeedsPasswordResetDefault, UserContextSharedName);
        public bool TaskBoardsEnabled => _settingsService.Get(TaskBoardsEnabledKey, TaskBoardEnabledDefault, UserContextSharedName);
        public bool PagesEnabled => _settingsService.Get(PagesEnabledKey, PagesEnabledDefault, UserContextSharedName);
        public bool SupportHubEnabled => _settingsService.Get(SupportHubEnabledKey, SupportHubEnabledDefault, UserContextSharedName);
        public bool CareerZoneEnabled => _settingsService.Get(CareerZoneEnabledKey, CareerZoneEnabledDefault, UserContextSharedName);
        public bool AnonymousReportingEnabled => _settingsService.Get(AnonymousReportingEnabledKey, AnonymousReportingEnabledDefault, UserContextSharedName);

        public string Email => _settingsService.Get(EmailKey, EmailDefault, UserContextSharedName);
        public string ImageUrl => _settingsService.Get(ImageUrlKey, ImageUrlDefault, UserContextSharedName);
        public string PrimaryCustomerCode => _settingsService.Get(PrimaryCustomerCodeKey, PrimaryCustomerCodeDefault, UserContextSharedName);

        /// <summary>
        /// Written by SetOrganizations from the customer count, but callers can also set it
        /// directly.
        /// </summary>
        public bool IsSingleTrust
        {
            get => _settingsService.Get(IsSingleTrustKey, IsSingleTrustDefault, UserContextSharedName);
            set => _settingsService.Set(IsSingleTrustKey, value, UserContextSharedName);
        }

        public string DisplayName => _settingsService.Get(DisplayNameKey, DisplayNameDefault, UserContextSharedName);

        /// <summary>
        /// Derived rather than stored: true only when neither login flag is set. For example,
        /// LoggedIn false with UnconnectedLoggedIn true gives false, so an unconnected login does
        /// not count as logged out.
        /// </summary>
        public bool LoggedOut => !LoggedIn && !UnconnectedLoggedIn;

        /// <summary>
        /// The login flags are set only by callers; identification does not change them.
        /// </summary>
        public bool LoggedIn
        {
            get => _settingsService.Get(LoggedInKey, LoggedInDefault, UserContextSharedName);
            set => _settingsService.Set(LoggedInKey, value, UserContextSharedName);
        }

        public bool UnconnectedLoggedIn
        {
            get => _settingsService.Get(UnconnectedLoggedInKey, UnconnectedLoggedInDefault, UserContextSharedName);
            set => _settingsService.Set(UnconnectedLoggedInKey, value, UserContextSharedName);
        }

        public bool IsRegisteredForNotifications
        {
            get => _settingsService.Get(IsRegisteredForNotificationsKey, false, UserContextSharedName);
            set => _settingsService.Set(IsRegisteredForNotificationsKey, value, UserContextSharedName);
        }

        /// <summary>
        /// Removes every key in the user settings group. The notification token and the saved
        /// customers live in other stores and are not touched here.
        /// </summary>
        public void Clear()
        {
            _settingsService.ClearAll(UserContextSharedName);
        }

        /// <summary>
        /// Returns false without writing anything when the identification is null. Otherwise it
        /// copies each scalar field into its key, then calls SetOrganizations with null user info,
        /// so only the identification's own customer list can be saved.
        /// </summary>
        public async Task<bool> AcceptIdentificationAsync(UserIdentification userIdentification)
        {
            if (userIdentification == null)
                return false;

            _settingsService.Set(IdKey, userIdentification.UserId, UserContextSharedName);
            _settingsService.Set(AccessAllowedKey, userIdentification.AccessAllowed, UserContextSharedName);
            _settingsService.Set(IsAccountVerifiedKey, userIdentification.IsAccountVerified, UserContextSharedName);
            _settingsService.Set(TermsAndConditionsAcceptedKey, userIdentification.TsAndCsAccepted, UserContextSharedName);
            _settingsService.Set(BlockedKey, userIdentification.Blocked, UserContextSharedName);
            _settingsService.Set(NeedsPasswordResetKey, userIdentification.NeedsPasswordReset, UserContextSharedName);
            _settingsService.Set(TaskBoardsEnabledKey, userIdentification.TaskBoardsEnabled, UserContextSharedName);
            _settingsService.Set(PagesEnabledKey, userIdentification.PagesEnabled, UserContextSharedName);
            _settingsService.Set(SupportHubEnabledKey, userIdentification.SupportHubEnabled, UserContextSharedName);
            _settingsService.Set(CareerZoneEnabledKey, userIdentification.CareerZoneEnabled, UserContextSharedName);
            _settingsService.Set(AnonymousReportingEnabledKey, userIdentification.AnonymousReportingEnabled, UserContextSharedName);
            _settingsService.Set(EmailKey, userIdentification.Email, UserContextSharedName);
            _settingsService.Set(ImageUrlKey, userIdentification.ProfileImageUrl, UserContextSharedName);
            _settingsService.Set(PrimaryCustomerCodeKey, userIdentification.PrimaryCustomerCode, UserContextSharedName);
            _settingsService.Set(DisplayNameKey, userIdentification.DisplayName, UserContextSharedName);

            // When the identification has no customer list, this call does nothing, because the
            // user info argument is null, and IsSingleTrust and the saved customers keep their
            // earlier values.
            await SetOrganizations(null, userIdentification);

            // True is returned even when no customers were saved.
            return true;
        }

        /// <summary>
        /// Overwrites the primary customer code that identification stored; a later
        /// AcceptIdentificationAsync replaces it again.
        /// </summary>
        public void SetPrimaryOrganization(string primaryOrganizationCode)
        {
            _settingsService.Set(PrimaryCustomerCodeKey, primaryOrganizationCode, UserContextSharedName);
        }

        /// <summary>
        /// Prefers the identification's customer list and uses the user info organisations only
        /// when that list is null, so an empty identification list still wins and is saved. With
        /// either source, IsSingleTrust is true for zero or one entries; for example, one customer
        /// gives true and two give false. When both sources are null nothing is written.
        /// </summary>
        public async Task SetOrganizations(UserInfoResult userInfo, UserIdentification userIdentification)
        {
            if (userIdentification?.UserCustomerDetails != null)
            {
                // The list was checked for null just above, so the null-conditional and the
                // fallback to 0 never take effect here.
                IsSingleTrust = (userIdentification.UserCustomerDetails?.Count() ?? 0) <= 1;
                await _customerStorage.SaveCustomersAsync(userIdentification.UserCustomerDetails).ConfigureAwait(false);
            }
            else if (userInfo?.Organizations != null)
            {
                IsSingleTrust = (userInfo.Organizations?.Count() ?? 0) <= 1;
                // Organisations are plain strings, so each one becomes a customer whose code and
                // name are both that string while every other field keeps its default.
                await _customerStorage.SaveCustomersAsync(userInfo.Organizations.Select(o => new UserCustomerDetailDto() { CustomerCode = o, CustomerName = o }));
            }
        }

        /// <summary>
        /// Reads the token from secure storage under its fixed key; what comes back for a missing
        /// key depends on that service.
        /// </summary>
        public async Task<string> GetNotificationTokenAsync()
        {
            return await _secureStorageService.GetAsync(NotificationTokenKey).ConfigureAwait(false);
        }

        public async Task SetNotificationTokenAsync(string token)
        {
            await _secureStorageService.SetAsync(NotificationTokenKey, token).ConfigureAwait(false);
        }
    }
}
