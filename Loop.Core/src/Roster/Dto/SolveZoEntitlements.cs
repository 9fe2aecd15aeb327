/*
 * Json.NET model pairing the entitlement periods with a financial year start. FinancialYearStart
 * stays a string, and nothing here parses it as a date.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoEntitlements
    {
        public SolveZoEntitlements()
        {
        }

        public SolveZoEntitlements(EntitlemetPeriods entitlemetPeriods = null, string financialYearStart = null)
        {
            // The attribute fixes the key as "entitlemetPeriods", so renaming the property keeps
            // binding intact, but editing the attribute text does not.
            EntitlemetPeriods = entitlemetPeriods;
            FinancialYearStart = financialYearStart;
        }

        /// <summary>
        /// Gets or sets entitlemetPeriods
        /// </summary>
        [JsonProperty(PropertyName = "entitlemetPeriods")]
        public EntitlemetPeriods EntitlemetPeriods { get; set; }

        /// <summary>
        /// Gets or sets financialYearStart
        /// </summary>
        [JsonProperty(PropertyName = "financialYearStart")]
        public string FinancialYearStart { get; set; }
    }
}
