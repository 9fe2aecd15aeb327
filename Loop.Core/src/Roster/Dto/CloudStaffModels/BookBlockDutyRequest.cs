using System;
using System.Linq;
using System.Text;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.CloudStaffModels
{ 
    /// <summary>
    /// Request body holding just the posting identifier. The setter is public so a caller can fill
    /// it before the request is serialized.
    /// </summary>
    [DataContract]
    public class BookBlockDutyRequest : IEquatable<BookBlockDutyRequest>
    { 

        /// <summary>
        /// Initializes a new instance of the <see cref="BookBlockDutyRequest" /> class.
        /// </summary>
        [JsonConstructorAttribute]
        public BookBlockDutyRequest() { }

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
            sb.Append("class BookBlockDutyRequest {\n");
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
            // A null CloudPostingId is left out, so an unfilled request serializes to "{}".
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as BookBlockDutyRequest);
        }

        /// <summary>
        /// Returns true if BookBlockDutyRequest instances are equal
        /// </summary>
        /// <param name="input">Instance of BookBlockDutyRequest to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(BookBlockDutyRequest input)
        {
            if (input == null)
                return false;

            // String comparison is ordinal and case-sensitive: ids differing only in letter case
            // do not match. Two null ids are equal.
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
            // A null id leaves the seed 41 unchanged. Otherwise the result is 41 * 59 plus the
            // string's hash, which some runtimes vary between processes, so it should not be
            // stored.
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
