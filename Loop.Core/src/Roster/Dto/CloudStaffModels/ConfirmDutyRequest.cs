using System;
using System.Linq;
using System.Text;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.CloudStaffModels
{ 
    /// <summary>
    /// Request body holding just the posting identifier. The setter is public, as on the booking
    /// requests, so a caller can fill it before the request is serialized.
    /// </summary>
    [DataContract]
    public class ConfirmDutyRequest : IEquatable<ConfirmDutyRequest>
    { 

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfirmDutyRequest" /> class.
        /// </summary>
        [JsonConstructorAttribute]
        public ConfirmDutyRequest() { }

        /// <summary>
        /// Gets or Sets CloudPostingId
        /// </summary>
        [DataMember(Name="cloudPostingId", EmitDefaultValue=false)]
        public string CloudPostingId { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class ConfirmDutyRequest {\n");
            sb.Append("  CloudPostingId: ").Append(CloudPostingId).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // A null CloudPostingId is omitted, and the output is "{}".
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as ConfirmDutyRequest);
        }

        /// <summary>
        /// Returns true if ConfirmDutyRequest instances are equal
        /// </summary>
        /// <param name="input">Instance of ConfirmDutyRequest to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ConfirmDutyRequest input)
        {
            if (input == null)
                return false;

            // Exact ordinal match, case-sensitive. Null equals only null.
            return 
                (
                    this.CloudPostingId == input.CloudPostingId ||
                    (this.CloudPostingId != null &&
                    this.CloudPostingId.Equals(input.CloudPostingId))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // A null id gives the seed 41. A set id adds its string hash, which may vary between
            // processes, so it should not be saved.
            unchecked // Overflow is fine, just wrap
            {
                int hashCode = 41;
                if (this.CloudPostingId != null)
                    hashCode = hashCode * 59 + this.CloudPostingId.GetHashCode();
                return hashCode;
            }
        }

    }

}
