using System.Threading.Tasks;
using Loop.Core.Authentication;
using Loop.Core.Users;


namespace Loop.Core.Users
{
    public interface IUserContext
    {
		/// <summary>
		/// Id of the user
		/// </summary>
		int Id { get; }

        /// <summary>
        /// Gets or sets the health roster person identifier.
        /// </summary>
        /// <value>
        /// The health roster person identifier.
        /// </value>
        string HealthRosterPersonId { get; set; }

		/// <summary>
		/// Whether the user's account has been verified or whether it is still waiting for e.g. the verification code
		/// </summary>
        bool IsAccountVerified { get; }

		/// <summary>
		/// Whether the user has accepted the terms and conditions
		/// </summary>
        bool TermsAndConditionsAccepted { get; }

		/// <summary>
		/// Whether the user is blocked
		/// </summary>
        bool Blocked { get; }

		/// <summary>
		/// Whether the user needs to reset their password
		/// </summary>
        bool NeedsPasswordReset { get; }

        /// <summary>
        /// Feature flags that control which app areas the user can see.
        /// </summary>
        bool TaskBoardsEnabled { get; }

        bool PagesEnabled { get; }

        bool SupportHubEnabled { get; }

        bool CareerZoneEnabled { get; }

        bool AnonymousReportingEnabled { get; }

        string Email { get; }

        string ImageUrl { get; }

        bool AccessAllowed { get; }

        string PrimaryCustomerCode { get; }

        string DisplayName { get; }

        bool IsSingleTrust { get; }

        bool LoggedOut { get; }
        /// <summary>
        /// LoggedIn is settable, while LoggedOut is read-only, so the two can diverge.
        /// </summary>
        bool LoggedIn { get; set; }

        bool UnconnectedLoggedIn { get; set; }

        bool IsRegisteredForNotifications { get; set; }

        /// <summary>
        /// Resets the user state, for example on logout.
        /// </summary>
        void Clear();

        /// <summary>
        /// Accepts the identification.
        /// </summary>
        /// <param name="userIdentification">The user identification.</param>
        Task<bool> AcceptIdentificationAsync(UserIdentification userIdentification);

        void SetPrimaryOrganization(string primaryOrganizationCode);

        /// <summary>
        /// Sets the user's organisations from the user info result together with the
        /// identification.
        /// </summary>
        Task SetOrganizations(
            UserInfoResult userInfo, UserIdentification userIdentification);

        Task<string> GetNotificationTokenAsync();

        Task SetNotificationTokenAsync(string token);
    }
}
