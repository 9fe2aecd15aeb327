/*
 * Holds a work contract as deserialized from JSON with Newtonsoft, with each property mapped to a
 * camelCase key.
 */
using System;
using Loop.Core.Customers;
using Loop.Core.Data;
using Newtonsoft.Json;

namespace Loop.Core.Roster
{
    public class LoopWorkContracts
    {
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "posting")]
        public string Posting { get; set; }

        /// <summary>
        /// ValidFrom and ValidTo are non-nullable, so a missing key leaves DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "validFrom")]
        public DateTime ValidFrom { get; set; }

        [JsonProperty(PropertyName = "validTo")]
        public DateTime ValidTo { get; set; }

        [JsonProperty(PropertyName = "enterpriseWorkContractName")]
        public string EnterpriseWorkContractName { get; set; }

        [JsonProperty(PropertyName = "gradeWorkContractLongName")]
        public string GradeWorkContractLongName { get; set; }
    }
}
