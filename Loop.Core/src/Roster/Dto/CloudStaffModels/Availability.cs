using System;
using System.Linq;
using System.Text;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.CloudStaffModels
{ 
    /// <summary>
    /// Read-only model like the other response types. Values come from deserialization, and only
    /// the [DataMember] properties take part in JSON.
    /// </summary>
    [DataContract]
    public class Availability : IEquatable<Availability>
    { 

        /// <summary>
        /// Initializes a new instance of the <see cref="Availability" /> class.
        /// </summary>
        [JsonConstructorAttribute]
        public Availability() { }

        /// <summary>
        /// Gets or Sets ValidDate
        /// </summary>
        [DataMember(Name="validDate", EmitDefaultValue=false)]
        public DateTime? ValidDate { get; private set; }

        /// <summary>
        /// Gets or Sets Start
        /// </summary>
        [DataMember(Name="start", EmitDefaultValue=false)]
        public DateTime? Start { get; private set; }

        /// <summary>
        /// Gets or Sets End
        /// </summary>
        [DataMember(Name="end", EmitDefaultValue=false)]
        public DateTime? End { get; private set; }

        /// <summary>
        /// Gets or Sets IsNoBank
        /// </summary>
        [DataMember(Name="isNoBank", EmitDefaultValue=false)]
        public bool? IsNoBank { get; private set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // A null field prints an empty value. IsNoBank prints as True or False when it is set.
            var sb = new StringBuilder();
            sb.Append("class Availability {\n");
            sb.Append("  ValidDate: ").Append(ValidDate).Append("\n");
            sb.Append("  Start: ").Append(Start).Append("\n");
            sb.Append("  End: ").Append(End).Append("\n");
            sb.Append("  IsNoBank: ").Append(IsNoBank).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Only nulls are omitted. IsNoBank set to false is still written, because null is the
            // sole default of a nullable bool.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as Availability);
        }

        /// <summary>
        /// Returns true if Availability instances are equal
        /// </summary>
        /// <param name="input">Instance of Availability to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(Availability input)
        {
            if (input == null)
                return false;

            // IsNoBank is three-state for equality: null, true and false all differ. ValidDate,
            // Start and End compare by ticks and ignore DateTimeKind.
            return 
                (
                    this.ValidDate == input.ValidDate ||
                    (this.ValidDate.HasValue && this.ValidDate.Equals(input.ValidDate))
                ) && 
                (
                    this.Start == input.Start ||
                    (this.Start.HasValue && this.Start.Equals(input.Start))
                ) && 
                (
                    this.End == input.End ||
                    (this.End.HasValue && this.End.Equals(input.End))
                ) && 
                (
                    this.IsNoBank == input.IsNoBank ||
                    (this.IsNoBank.HasValue && this.IsNoBank.Equals(input.IsNoBank))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Example: with only IsNoBank = true set, the result is 41 * 59 + 1 = 2420.
            unchecked // Overflow is fine, just wrap
            {
                int hashCode = 41;
                if (this.ValidDate.HasValue)
                    hashCode = hashCode * 59 + this.ValidDate.GetHashCode();
                if (this.Start.HasValue)
                    hashCode = hashCode * 59 + this.Start.GetHashCode();
                if (this.End.HasValue)
                    hashCode = hashCode * 59 + this.End.GetHashCode();
                if (this.IsNoBank.HasValue)
                    hashCode = hashCode * 59 + this.IsNoBank.GetHashCode();
                return hashCode;
            }
        }

    }

}
