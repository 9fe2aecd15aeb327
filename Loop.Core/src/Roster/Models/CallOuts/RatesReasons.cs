/*
 * Pairs the available call-out rates and reasons for choosing.
 */
using System.Collections.Generic;

namespace Loop.Core.Roster.Models.CallOuts {
    public class RatesReasons {
        public IEnumerable<CallOutRate> Rates { get; set; }
        public IEnumerable<CallOutReason> Reasons { get; set; }
    }
}
