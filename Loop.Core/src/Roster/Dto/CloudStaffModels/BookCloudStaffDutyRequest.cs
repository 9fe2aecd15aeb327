using System;
using System.Linq;
using System.Text;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.CloudStaffModels
{ 
    /// <summary>
    /// Request body carrying one posting identifier. Its public setter lets the caller fill it
    /// before sending.
    /// </summary>
    [DataContract]
    public class BookCloudStaffDutyRequest : IEquatable<BookCloudStaffDutyRequest>
    { 

        /// <summary>
        /// Initializes a new instance of the <see cref="BookCloudStaffDutyRequest" /> class.
        /// </summary>
        [JsonConstructorAttribute]
        public BookCloudStaffDutyRequest() { }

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
            sb.Append("class BookCloudStaffDutyRequest {\n");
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
            // When CloudPostingId is null the property is dropped, and the output is "{}".
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as BookCloudStaffDutyRequest);
        }

        /// <summary>
        /// Returns true if BookCloudStaffDutyRequest instances are equal
        /// </summary>
        /// <param name="input">Instance of BookCloudStaffDutyRequest to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(BookCloudStaffDutyRequest input)
        {
            if (input == null)
                return false;

            // Ids must match exactly, with case significant. A null id equals only another null
            // id.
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
            // With no id the hash is the seed 41. The string hash that is added may not be stable
            // across processes, so keep it in memory only.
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
