/*
 * Describes a work contract by type, posting, validity window and two names, all strings under
 * camel-case keys.
 */
using System;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    public class WorkContracts
    {
        public WorkContracts()
        {
        }

        /// <summary>
        /// Although the class name is plural, each instance holds one contract's fields. Every
        /// argument defaults to null.
        /// </summary>
        public WorkContracts(string type = default, string posting = default, string validFrom = default, string validTo = default, string enterpriseWorkContractName = default, string gradeWorkContractLongName = default)
        {
            Type = type;
            Posting = posting;
            ValidFrom = validFrom;
            ValidTo = validTo;
            EnterpriseWorkContractName = enterpriseWorkContractName;
            GradeWorkContractLongName = gradeWorkContractLongName;
        }

        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "posting")]
        public string Posting { get; set; }

        /// <summary>
        /// ValidFrom and ValidTo are text, not dates, so comparing or sorting them needs parsing
        /// first. A null or empty value is kept as is.
        /// </summary>
        [JsonProperty(PropertyName = "validFrom")]
        public string ValidFrom { get; set; }

        [JsonProperty(PropertyName = "validTo")]
        public string ValidTo { get; set; }

        [JsonProperty(PropertyName = "enterpriseWorkContractName")]
        public string EnterpriseWorkContractName { get; set; }

        [JsonProperty(PropertyName = "gradeWorkContractLongName")]
        public string GradeWorkContractLongName { get; set; }
    }
}
