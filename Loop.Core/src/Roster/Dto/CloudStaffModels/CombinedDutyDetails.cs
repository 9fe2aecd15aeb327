using System;
using System.Linq;
using System.Text;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.CloudStaffModels
{ 
    /// <summary>
    /// Read-only pair of duty ids, filled by deserialization. The two ids have distinct roles and
    /// are not interchangeable.
    /// </summary>
    [DataContract]
    public class CombinedDutyDetails : IEquatable<CombinedDutyDetails>
    { 

        /// <summary>
        /// Initializes a new instance of the <see cref="CombinedDutyDetails" /> class.
        /// </summary>
        [JsonConstructorAttribute]
        public CombinedDutyDetails() { }

        /// <summary>
        /// Gets or Sets MasterDutyId
        /// </summary>
        [DataMember(Name="masterDutyId", EmitDefaultValue=false)]
        public int? MasterDutyId { get; private set; }

        /// <summary>
        /// Gets or Sets SlaveDutyId
        /// </summary>
        [DataMember(Name="slaveDutyId", EmitDefaultValue=false)]
        public int? SlaveDutyId { get; private set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class CombinedDutyDetails {\n");
            sb.Append("  MasterDutyId: ").Append(MasterDutyId).Append("\n");
            sb.Append("  SlaveDutyId: ").Append(SlaveDutyId).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Either id, when null, is left out of the JSON.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as CombinedDutyDetails);
        }

        /// <summary>
        /// Returns true if CombinedDutyDetails instances are equal
        /// </summary>
        /// <param name="input">Instance of CombinedDutyDetails to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(CombinedDutyDetails input)
        {
            if (input == null)
                return false;

            // Roles matter for equality: master 1 with slave 2 differs from master 2 with slave 1.
            return 
                (
                    this.MasterDutyId == input.MasterDutyId ||
                    (this.MasterDutyId.HasValue && this.MasterDutyId.Equals(input.MasterDutyId))
                ) && 
                (
                    this.SlaveDutyId == input.SlaveDutyId ||
                    (this.SlaveDutyId.HasValue && this.SlaveDutyId.Equals(input.SlaveDutyId))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // The hash is positional too. (1, 2) gives (41 * 59 + 1) * 59 + 2 = 142782, while (2,
            // 1) gives 142840. Because nulls are skipped, master 2 alone and slave 2 alone both
            // give 2421, and Equals still tells them apart.
            unchecked // Overflow is fine, just wrap
            {
                int hashCode = 41;
                if (this.MasterDutyId.HasValue)
                    hashCode = hashCode * 59 + this.MasterDutyId.GetHashCode();
                if (this.SlaveDutyId.HasValue)
                    hashCode = hashCode * 59 + this.SlaveDutyId.GetHashCode();
                return hashCode;
            }
        }

    }

}
