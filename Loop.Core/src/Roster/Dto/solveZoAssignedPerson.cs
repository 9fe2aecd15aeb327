#pragma warning disable 618,612

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// An object containing personal information
    /// </summary>
    public partial class SolveZoAssignedPerson
    {
        /// <summary>
        /// Initializes a new instance of the SolveZoAssignedPerson class.
        /// </summary>
        public SolveZoAssignedPerson()
        {
            // All fields start as null; CustomInit is the only hook that could supply defaults.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoAssignedPerson class.
        /// </summary>
        public SolveZoAssignedPerson(string firstName = default(string), string lastName = default(string), string grade = default(string))
        {
            // Name parts and grade are stored as given with no trimming or validation.
            FirstName = firstName;
            LastName = lastName;
            Grade = grade;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();

        [Newtonsoft.Json.JsonProperty(PropertyName = "firstName")]
        public string FirstName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "lastName")]
        public string LastName { get; set; }

        /// <summary>
        /// Grade is free text from the service.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "grade")]
        public string Grade { get; set; }
    }
}
#pragma warning restore 618,612
