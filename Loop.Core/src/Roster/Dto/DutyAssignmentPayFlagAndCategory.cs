using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Maps one pay flag of a duty assignment: its name, description and category icon, all as raw
    /// strings.
    /// </summary>
    public class DutyAssignmentPayFlagAndCategory
    {
        /// <summary>
        /// Parameterless constructor for deserialization; absent fields remain null.
        /// </summary>
        public DutyAssignmentPayFlagAndCategory()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="DutyAssignmentPayFlagAndCategory" /> class.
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
        public DutyAssignmentPayFlagAndCategory(string payFlagName = default, string payFlagDescription = default,
            string payFlagCategoryIcon = default)
        {
            // No validation is done, so an empty or null name is accepted.
            PayFlagName = payFlagName;
            PayFlagDescription = payFlagDescription;
            // PayFlagCategoryIcon is text from the server and is passed through unchanged.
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
