using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Newtonsoft honours DataContract, so only DataMember properties are serialized, under their
    /// DataMember names. There is no parameterless constructor; deserialization has to go through
    /// this constructor, matched by the parameter name "id".
    /// </summary>
    [DataContract]
    public class RemoveExternalCalendarCommand :  IEquatable<RemoveExternalCalendarCommand>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveExternalCalendarCommand" /> class.
        /// </summary>
        /// <param name="id">id.</param>
        public RemoveExternalCalendarCommand(Guid? id = default(Guid?))
        {
            // Id is a nullable Guid, so it is either null or a parsed Guid and never a free-form
            // string.
            this.Id = id;
        }

        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name="id", EmitDefaultValue=false)]
        public Guid? Id { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class RemoveExternalCalendarCommand {\n");
            // A null Id appends nothing, which gives "  Id: " followed by a newline.
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Because EmitDefaultValue is false, a null Id leaves "id" out of the JSON entirely.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // Any object that is not this type is cast to null and compares unequal.
            return Equals(input as RemoveExternalCalendarCommand);
        }

        /// <summary>
        /// Returns true if RemoveExternalCalendarCommand instances are equal
        /// </summary>
        /// <param name="input">Instance of RemoveExternalCalendarCommand to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(RemoveExternalCalendarCommand input)
        {
            if (input == null)
                return false;

            // Two commands whose Ids are both null count as equal. The nullable == also covers
            // equal Guid values.
            return 
                (
                    this.Id == input.Id ||
                    (this.Id != null &&
                    this.Id.Equals(input.Id))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // The Id is settable, so changing it after the object is placed in a hash set or
            // dictionary key breaks lookups.
            unchecked // Overflow is fine, just wrap
            {
                // With a null Id the hash stays 41. Otherwise it is 41 * 59 + Id hash, which is
                // 2419 plus the Guid hash and wraps on overflow.
                int hashCode = 41;
                if (this.Id != null)
                    hashCode = hashCode * 59 + this.Id.GetHashCode();
                return hashCode;
            }
        }
    }
}
