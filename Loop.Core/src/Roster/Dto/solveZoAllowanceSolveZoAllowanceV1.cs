#pragma warning disable 618,612

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Record of assigned allowances
    /// </summary>
    public partial class SolveZoAllowanceSolveZoAllowanceV1
    {
        /// <summary>
        /// Initializes a new instance of the SolveZoAllowanceSolveZoAllowanceV1 class.
        /// </summary>
        public SolveZoAllowanceSolveZoAllowanceV1()
        {
            // CustomInit runs last in both constructors, so any defaults it sets are applied after
            // the field values and are not overwritten by them.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoAllowanceSolveZoAllowanceV1 class.
        /// </summary>
        public SolveZoAllowanceSolveZoAllowanceV1(string duration = default(string), string rate = default(string), int? units = default(int?))
        {
            // Every parameter is optional and defaults to null, so a caller can set any subset;
            // fields left out stay null rather than zero or empty.
            Duration = duration;
            Rate = rate;
            Units = units;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Duration and Rate are kept as strings exactly as the service sends them; no parsing or
        /// unit conversion happens here.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "duration")]
        public string Duration { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "rate")]
        public string Rate { get; set; }

        /// <summary>
        /// Units is nullable, so a missing JSON value stays null and is not read as zero.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "units")]
        public int? Units { get; set; }
    }
}
#pragma warning restore 618,612
