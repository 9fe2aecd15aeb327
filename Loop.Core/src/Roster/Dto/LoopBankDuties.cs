/*
 * Holds the LoopVacantBankDutyDetails entries read from the JSON key "loopVacantBankDuties", with
 * no other data or logic.
 */
using System.Collections.Generic;
using Microsoft.Rest;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class LoopBankDuties
        {
                public LoopBankDuties()
                {
                }
                /// <summary>
                /// Omitting the argument leaves the list null, as does a reply without the key.
                /// </summary>
                public LoopBankDuties(IList<LoopVacantBankDutyDetails> loopVacantBankDuties = default(IList<LoopVacantBankDutyDetails>))
                {
                        this.LoopVacantBankDuties = loopVacantBankDuties;
                }
                [JsonProperty(PropertyName = "loopVacantBankDuties")]
                public IList<LoopVacantBankDutyDetails> LoopVacantBankDuties {get;set;}
        }
}
