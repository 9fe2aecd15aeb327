/*
 * Holds ten string fields of an entitlement record, each mapped by Newtonsoft.Json to the
 * camel-case JSON key in its attribute.
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class Basics
    {
        public Basics()
        {
        }


        /// <summary>
        /// Every argument defaults to null, so named arguments can set any subset and the rest stay
        /// null.
        /// </summary>
        public Basics(string isDummy = null, string isPostingEntitlement = null, string isLeaveInDays = null, string orgUnitName = null, string postName = null, string postingID = null, string entitlementTypeName = null, string entitlementTypeDesc = null, string entitlementUnits = null, string entitlementBasis = null)
        {
            IsDummy = isDummy;
            IsPostingEntitlement = isPostingEntitlement;
            IsLeaveInDays = isLeaveInDays;
            OrgUnitName = orgUnitName;
            PostName = postName;
            PostingID = postingID;
            EntitlementTypeName = entitlementTypeName;
            EntitlementTypeDesc = entitlementTypeDesc;
            EntitlementUnits = entitlementUnits;
            EntitlementBasis = entitlementBasis;
        }



        /// <summary>
        /// IsDummy, IsPostingEntitlement and IsLeaveInDays are strings, not bools, so callers
        /// compare text and must handle null when a key is missing.
        /// </summary>
        [JsonProperty(PropertyName = "isDummy")]
        public string IsDummy { get; set; }


        [JsonProperty(PropertyName = "isPostingEntitlement")]
        public string IsPostingEntitlement { get; set; }


        [JsonProperty(PropertyName = "isLeaveInDays")]
        public string IsLeaveInDays { get; set; }


        [JsonProperty(PropertyName = "orgUnitName")]
        public string OrgUnitName { get; set; }


        [JsonProperty(PropertyName = "postName")]
        public string PostName { get; set; }


        /// <summary>
        /// The JSON key is "postingID" with a capital ID, matching the property PostingID.
        /// </summary>
        [JsonProperty(PropertyName = "postingID")]
        public string PostingID { get; set; }


        [JsonProperty(PropertyName = "entitlementTypeName")]
        public string EntitlementTypeName { get; set; }


        [JsonProperty(PropertyName = "entitlementTypeDesc")]
        public string EntitlementTypeDesc { get; set; }


        /// <summary>
        /// Units are kept as text, so code that needs a number has to parse the value and cope with
        /// failure.
        /// </summary>
        [JsonProperty(PropertyName = "entitlementUnits")]
        public string EntitlementUnits { get; set; }


        [JsonProperty(PropertyName = "entitlementBasis")]
        public string EntitlementBasis { get; set; }
    }
}
