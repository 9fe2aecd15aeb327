using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace Loop.Core.Roster.Dto
{ 
    /// <summary>
    /// SingleCalendar
    /// </summary>
    [DataContract]
    public class SingleCalendar :  IEquatable<SingleCalendar>
    { 
        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name="id", EmitDefaultValue=false)]
        public Guid? Id { get; set; }

        /// <summary>
        /// Gets or Sets Enabled
        /// </summary>
        [DataMember(Name="enabled", EmitDefaultValue=false)]
        public bool? Enabled { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleCalendar" /> class.
        /// </summary>
        /// <param name="id">id.</param>
        /// <param name="enabled">enabled.</param>
        public SingleCalendar(Guid? id = default(Guid?), bool? enabled = default(bool?))
        { 
            this.Id = id;
            this.Enabled = enabled;
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Newtonsoft honours the DataContract attributes here, so output uses the names id and
            // enabled and leaves out null members.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // Anything that is not a SingleCalendar, including null, turns into null here and
            // compares unequal.
            return this.Equals(input as SingleCalendar);
        }

        /// <summary>
        /// Returns true if SingleCalendar instances are equal
        /// </summary>
        /// <param name="input">Instance of SingleCalendar to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(SingleCalendar input)
        {
            if (input == null)
                return false;
            // Ids match when both are null or both hold the same Guid.
            if (Id.HasValue != input.Id.HasValue || (Id.HasValue && !Id.Equals(input.Id)))
                return false;
            // Lifted == treats two null flags as equal and null as unequal to true or false.
            return 
                (
                    Enabled == input.Enabled ||
                    (Enabled != null &&
                    Enabled.Equals(input.Enabled))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                // Null members are skipped so equal objects hash alike; Id null, Enabled true
                // gives 41 * 59 + 1 = 2420.
                int hashCode = 41;
                if (Id.HasValue) hashCode = hashCode * 59 + Id.GetHashCode();
                if (Enabled.HasValue) hashCode = hashCode * 59 + Enabled.GetHashCode();
                return hashCode;
            }
        }
    }
}
