using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// V1 form of the pay flag record. Its fields and JSON names are identical to
    /// DutyAssignmentPayFlagAndCategory, but it is a separate type, so a value of one cannot be
    /// assigned to the other.
    /// </summary>
    public class DutyAssignmentPayFlagAndCategoryDutyAssignmentPayFlagAndCategoryV1
    {
        /// <summary>
        /// Parameterless constructor used by the JSON deserializer.
        /// </summary>
        public DutyAssignmentPayFlagAndCategoryDutyAssignmentPayFlagAndCategoryV1()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="DutyAssignmentPayFlagAndCategoryDutyAssignmentPayFlagAndCategoryV1" /> class.
        /// </summary>
        /// <param name="payFlagName">
        ///     payFlagName (optional)
        /// </param>
        /// <param name="payFlagDescription">
        ///     payFlagDescription (optional)
        /// </param>
        /// <param name="payFlagCategoryIcon">
        ///     payFlagCategoryIcon (optional)
        /// </param>
        public DutyAssignmentPayFlagAndCategoryDutyAssignmentPayFlagAndCategoryV1(string payFlagName = default,
            string payFlagDescription = default, string payFlagCategoryIcon = default)
        {
            // All three values are stored as given; null and empty strings are not rejected.
            PayFlagName = payFlagName;
            PayFlagDescription = payFlagDescription;
            PayFlagCategoryIcon = payFlagCategoryIcon;
        }

        /// <summary>
        ///     Gets or Sets PayFlagName
        /// </summary>
        [JsonProperty(PropertyName = "payFlagName")]
        public string PayFlagName { get; set; }

        /// <summary>
        ///     Gets or Sets PayFlagDescription
        /// </summary>
        [JsonProperty(PropertyName = "payFlagDescription")]
        public string PayFlagDescription { get; set; }

        /// <summary>
        ///     Gets or Sets PayFlagCategoryIcon
        /// </summary>
        [JsonProperty(PropertyName = "payFlagCategoryIcon")]
        public string PayFlagCategoryIcon { get; set; }
    }
}
