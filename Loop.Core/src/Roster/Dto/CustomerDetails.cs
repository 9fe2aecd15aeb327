/*
 * Describes one customer through a CerberusCustomer, version strings, AppFeatures and admin flags,
 * each under the JSON key named in its attribute.
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class CustomerDetails
    {
        public CustomerDetails()
        {
        }


        /// <summary>
        /// Every argument defaults to null, so named arguments can set any subset of the
        /// properties.
        /// </summary>
        public CustomerDetails(CerberusCustomer customer = null, string healthRosterVersion = null, AppFeatures appFeatures = null, bool? isAdmin = null, bool? isPremiumAdmin = null, string rosterApiVersion = null, bool? isOrganisationPageAdmin = null)
        {
            Customer = customer;
            HealthRosterVersion = healthRosterVersion;
            this.AppFeatures = appFeatures;
            IsAdmin = isAdmin;
            IsPremiumAdmin = isPremiumAdmin;
            RosterApiVersion = rosterApiVersion;
            IsOrganisationPageAdmin = isOrganisationPageAdmin;
        }


        [JsonProperty(PropertyName = "customer")]
        public CerberusCustomer Customer { get; set; }

        /// <summary>
        /// Versions are text, so compare them as strings or parse them first, because a string
        /// compare puts "10" before "9".
        /// </summary>
        [JsonProperty(PropertyName = "healthRosterVersion")]
        public string HealthRosterVersion { get; set; }

        [JsonProperty(PropertyName = "appFeatures")]
        public AppFeatures AppFeatures { get; set; }

        /// <summary>
        /// The admin flags are nullable, so an absent key gives null, and callers must choose how
        /// to treat it rather than read it as false.
        /// </summary>
        [JsonProperty(PropertyName = "isAdmin")]
        public bool? IsAdmin { get; set; }

        [JsonProperty(PropertyName = "isPremiumAdmin")]
        public bool? IsPremiumAdmin { get; set; }

        [JsonProperty(PropertyName = "rosterApiVersion")]
        public string RosterApiVersion { get; set; }

        [JsonProperty(PropertyName = "isOrganisationPageAdmin")]
        public bool? IsOrganisationPageAdmin { get; set; }
    }
}
