#pragma warning disable 618,612

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// A grouped period of leave applied for
    /// </summary>
    public partial class SolveZoAnnualLeavePeriod
    {
        /// <summary>
        /// Initializes a new instance of the SolveZoAnnualLeavePeriod class.
        /// </summary>
        public SolveZoAnnualLeavePeriod()
        {
            // Fields stay null until set or deserialised; CustomInit is the only place defaults
            // could be supplied.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoAnnualLeavePeriod class.
        /// </summary>
        public SolveZoAnnualLeavePeriod(System.DateTime? start = default(System.DateTime?), System.DateTime? end = default(System.DateTime?), string state = default(string))
        {
            // Start and End are nullable, so an open-ended or partial period deserialises without
            // error; nothing here checks that End follows Start.
            Start = start;
            End = end;
            State = state;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// The JSON names are fixed by these attributes, so renaming the C# properties does not
        /// change the wire format.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "start")]
        public System.DateTime? Start { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "end")]
        public System.DateTime? End { get; set; }

        /// <summary>
        /// State is free text from the service; no set of allowed values is enforced here.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "state")]
        public string State { get; set; }
    }
}
#pragma warning restore 618,612
