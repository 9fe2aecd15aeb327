/*
 * Maps three different user-detail shapes to RosterUserDetails, plus customer details to
 * RosterUserCustomerDetails. Missing input gives an empty object instead of null, so callers need
 * no null check. Private section and app feature mapping are passed to the injected mappers, so
 * those rules live there.
 */
using System;
using System.Linq;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Users;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class UserRosterMapper : IUserRosterMapper
    {
        private readonly IRosterAppFeatureMapper _rosterAppFeatureMapper;
        private readonly IPrivateSectionMapper _privateSectionMapper;

        public UserRosterMapper(IRosterAppFeatureMapper rosterAppFeatureMapper, IPrivateSectionMapper privateSectionMapper)
        {
            _rosterAppFeatureMapper = rosterAppFeatureMapper;
            _privateSectionMapper = privateSectionMapper;
        }

        /// <summary>
        /// Ids and lock version are turned into strings with ToString, so null values stay null,
        /// while null dates become DateTime.MinValue.
        /// </summary>
        public RosterUserDetails MapUserDetails(UserDetails userDetails)
        {
            if (userDetails == null)
            {
                return new RosterUserDetails();
            }

            return new RosterUserDetails
            {
                Id = userDetails.Id?.ToString(),
                PersonId = userDetails.PersonId?.ToString(),
                ExternalIdentity = userDetails.ExternalIdentity,
                FirstName = userDetails.FirstName,
                Surname = userDetails.Surname,
                ValidFrom = userDetails.ValidFrom ?? default,
                ValidTo = userDetails.ValidTo ?? default,
                LockVersion = userDetails.LockVersion?.ToString(),
                PrivateSection = _privateSectionMapper.MapPrivateSection(userDetails.PrivateSection),
                IsPersonCloudStaffOptIn = userDetails.IsPersonCloudStaffOptIn,
                IsCloudStaffEligible = userDetails.IsCloudStaffEligible
            };
        }

        public RosterUserDetails MapUserDetails(HealthRosterUserDetailsODataResponseV1Response userDetailsResponse)
        {
            // The pattern match fails when any link in the chain is null or there are no
            // customers, and an empty result is returned.
            if (userDetailsResponse?.ResponseObject?.Customers?.FirstOrDefault()?.Response?.Result is not { } userDetails)
            {
                return new RosterUserDetails();
            }

            // An unparsable or null string leaves DateTime.MinValue; parsing uses the current
            // culture. This overload does not set the cloud staff flags, so they keep their
            // defaults.
            DateTime.TryParse(userDetails.ValidFrom, out var validFrom);
            DateTime.TryParse(userDetails.ValidTo, out var validTo);

            return new RosterUserDetails
            {
                Id = userDetails.Id,
                PersonId = userDetails.PersonID,
                ExternalIdentity = userDetails.ExternalIdentity,
                FirstName = userDetails.FirstName,
                Surname = userDetails.Surname,
                ValidFrom = validFrom,
                ValidTo = validTo,
                LockVersion = userDetails.LockVersion,
                PrivateSection = _privateSectionMapper.MapPrivateSection(userDetails.PrivateSection)
            };
        }

        /// <summary>
        /// Follows the same rules as the UserDetails overload, with the same null-to-string and
        /// null-to-default handling.
        /// </summary>
        public RosterUserDetails MapUserDetails(LoopUserDetails userDetails)
        {
            if (userDetails == null)
            {
                return new RosterUserDetails();
            }

            return new RosterUserDetails
            {
                Id = userDetails.Id?.ToString(),
                PersonId = userDetails.PersonId?.ToString(),
                ExternalIdentity = userDetails.ExternalIdentity,
                FirstName = userDetails.FirstName,
                Surname = userDetails.Surname,
                ValidFrom = userDetails.ValidFrom ?? default,
                ValidTo = userDetails.ValidTo ?? default,
                LockVersion = userDetails.LockVersion?.ToString(),
                PrivateSection = _privateSectionMapper.MapPrivateSection(userDetails.PrivateSection),
                IsPersonCloudStaffOptIn = userDetails.IsPersonCloudStaffOptIn,
                IsCloudStaffEligible = userDetails.IsCloudStaffEligible
            };
        }

        /// <summary>
        /// A null input still yields an object with a null version and false flags; the feature
        /// mapper receives null AppFeatures in that case.
        /// </summary>
        public RosterUserCustomerDetails MapUserCustomerDetails(CustomerDetails customerDetailsResponse) =>
            new()
            {
                HealthRosterVersion = customerDetailsResponse?.HealthRosterVersion,
                AppFeatures = _rosterAppFeatureMapper.MapAppFeatures(customerDetailsResponse?.AppFeatures),
                IsAdmin = customerDetailsResponse?.IsAdmin ?? default,
                IsPremiumAdmin = customerDetailsResponse?.IsPremiumAdmin ?? default,
                IsOrganisationPageAdmin = customerDetailsResponse?.IsOrganisationPageAdmin ?? default
            };
    }
}
