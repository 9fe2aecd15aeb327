using System;
using System.Linq;
using System.Text;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.CloudStaffModels
{
    /// <summary>
    /// Read-only model: every property has a private setter, so outside this class values arrive
    /// through deserialization. With [DataContract], Newtonsoft.Json serializes only the
    /// [DataMember] properties, under their camelCase names. It can fill the private setters
    /// because those members carry the attribute.
    /// </summary>
    [DataContract]
    public class Assignment : IEquatable<Assignment>
    { 

        /// <summary>
        /// Initializes a new instance of the <see cref="Assignment" /> class.
        /// </summary>
        [JsonConstructorAttribute]
        public Assignment() { }

        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name="id", EmitDefaultValue=false)]
        public int? Id { get; private set; }

        /// <summary>
        /// Gets or Sets WorkStart
        /// </summary>
        [DataMember(Name="workStart", EmitDefaultValue=false)]
        public DateTime? WorkStart { get; private set; }

        /// <summary>
        /// Gets or Sets WorkEnd
        /// </summary>
        [DataMember(Name="workEnd", EmitDefaultValue=false)]
        public DateTime? WorkEnd { get; private set; }

        /// <summary>
        /// Gets or Sets WorkTimeInMinutes
        /// </summary>
        [DataMember(Name="workTimeInMinutes", EmitDefaultValue=false)]
        public int? WorkTimeInMinutes { get; private set; }

        /// <summary>
        /// Gets or Sets CombinedDutyDetails
        /// </summary>
        [DataMember(Name="combinedDutyDetails", EmitDefaultValue=false)]
        public CombinedDutyDetails CombinedDutyDetails { get; private set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // A null property appends nothing, leaving its label with an empty value. Dates print
            // in the current culture's format. CombinedDutyDetails prints through its own
            // multi-line ToString, nested inside this text.
            var sb = new StringBuilder();
            sb.Append("class Assignment {\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  WorkStart: ").Append(WorkStart).Append("\n");
            sb.Append("  WorkEnd: ").Append(WorkEnd).Append("\n");
            sb.Append("  WorkTimeInMinutes: ").Append(WorkTimeInMinutes).Append("\n");
            sb.Append("  CombinedDutyDetails: ").Append(CombinedDutyDetails).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // EmitDefaultValue=false makes Newtonsoft.Json omit null properties, so an instance
            // with nothing set serializes to "{}".
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A null, or an object of another type, becomes null through 'as', and the typed
            // overload then returns false.
            return this.Equals(input as Assignment);
        }

        /// <summary>
        /// Returns true if Assignment instances are equal
        /// </summary>
        /// <param name="input">Instance of Assignment to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(Assignment input)
        {
            if (input == null)
                return false;

            // For each field, two nulls count as equal and a null against a value counts as
            // unequal. DateTime equality compares ticks only, so the same clock time with a
            // different DateTimeKind still matches. The nested details compare through their own
            // Equals.
            return 
                (
                    this.Id == input.Id ||
                    (this.Id.HasValue && this.Id.Equals(input.Id))
                ) && 
                (
                    this.WorkStart == input.WorkStart ||
                    (this.WorkStart.HasValue && this.WorkStart.Equals(input.WorkStart))
                ) && 
                (
                    this.WorkEnd == input.WorkEnd ||
                    (this.WorkEnd.HasValue && this.WorkEnd.Equals(input.WorkEnd))
                ) && 
                (
                    this.WorkTimeInMinutes == input.WorkTimeInMinutes ||
                    (this.WorkTimeInMinutes.HasValue && this.WorkTimeInMinutes.Equals(input.WorkTimeInMinutes))
                ) && 
                (
                    this.CombinedDutyDetails == input.CombinedDutyDetails ||
                    (this.CombinedDutyDetails != null &&
                    this.CombinedDutyDetails.Equals(input.CombinedDutyDetails))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Null fields are skipped rather than hashed. Example: with only Id = 7 set, the
            // result is 41 * 59 + 7 = 2426. Any field added to Equals needs adding here as well,
            // or equal instances could hash differently.
            unchecked // Overflow is fine, just wrap
            {
                int hashCode = 41;
                if (this.Id.HasValue)
                    hashCode = hashCode * 59 + this.Id.GetHashCode();
                if (this.WorkStart.HasValue)
                    hashCode = hashCode * 59 + this.WorkStart.GetHashCode();
                if (this.WorkEnd.HasValue)
                    hashCode = hashCode * 59 + this.WorkEnd.GetHashCode();
                if (this.WorkTimeInMinutes.HasValue)
                    hashCode = hashCode * 59 + this.WorkTimeInMinutes.GetHashCode();
                if (this.CombinedDutyDetails != null)
                    hashCode = hashCode * 59 + this.CombinedDutyDetails.GetHashCode();
                return hashCode;
            }
        }

    }

}
