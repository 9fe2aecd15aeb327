using System;
using System.Linq;
using System.Text;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.CloudStaffModels
{ 
    /// <summary>
    /// Booking request for one duty. The setters are public so a caller can fill the fields
    /// before the request is serialized.
    /// </summary>
    [DataContract]
    public class BookDutyRequest : IEquatable<BookDutyRequest>
    { 

        /// <summary>
        /// Initializes a new instance of the <see cref="BookDutyRequest" /> class.
        /// </summary>
        [JsonConstructorAttribute]
        public BookDutyRequest() { }

        /// <summary>
        /// Gets or Sets DutyId
        /// </summary>
        [DataMember(Name="dutyId", EmitDefaultValue=false)]
        public int? DutyId { get; set; }

        /// <summary>
        /// Gets or Sets CustomerCode
        /// </summary>
        [DataMember(Name="customerCode", EmitDefaultValue=false)]
        public string CustomerCode { get; set; }

        /// <summary>
        /// Gets or Sets CloudStaffPostingId
        /// </summary>
        [DataMember(Name="cloudStaffPostingId", EmitDefaultValue=false)]
        public string CloudStaffPostingId { get; set; }

        /// <summary>
        /// Gets or Sets IgnoreWarnings
        /// </summary>
        [DataMember(Name="ignoreWarnings", EmitDefaultValue=false)]
        public bool? IgnoreWarnings { get; set; }

        /// <summary>
        /// Gets or Sets ConfirmationRequired
        /// </summary>
        [DataMember(Name="confirmationRequired", EmitDefaultValue=false)]
        public bool? ConfirmationRequired { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class BookDutyRequest {\n");
            sb.Append("  DutyId: ").Append(DutyId).Append("\n");
            sb.Append("  CustomerCode: ").Append(CustomerCode).Append("\n");
            sb.Append("  CloudStaffPostingId: ").Append(CloudStaffPostingId).Append("\n");
            sb.Append("  IgnoreWarnings: ").Append(IgnoreWarnings).Append("\n");
            sb.Append("  ConfirmationRequired: ").Append(ConfirmationRequired).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Null fields are omitted. IgnoreWarnings or ConfirmationRequired set to false is
            // still written, so a receiver can tell an explicit false from an absent flag.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as BookDutyRequest);
        }

        /// <summary>
        /// Returns true if BookDutyRequest instances are equal
        /// </summary>
        /// <param name="input">Instance of BookDutyRequest to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(BookDutyRequest input)
        {
            if (input == null)
                return false;

            // IgnoreWarnings and ConfirmationRequired are three-state here: null differs from
            // false. CustomerCode and CloudStaffPostingId compare ordinally and are
            // case-sensitive.
            return 
                (
                    this.DutyId == input.DutyId ||
                    (this.DutyId.HasValue && this.DutyId.Equals(input.DutyId))
                ) && 
                (
                    this.CustomerCode == input.CustomerCode ||
                    (this.CustomerCode != null &&
                    this.CustomerCode.Equals(input.CustomerCode))
                ) && 
                (
                    this.CloudStaffPostingId == input.CloudStaffPostingId ||
                    (this.CloudStaffPostingId != null &&
                    this.CloudStaffPostingId.Equals(input.CloudStaffPostingId))
                ) && 
                (
                    this.IgnoreWarnings == input.IgnoreWarnings ||
                    (this.IgnoreWarnings.HasValue && this.IgnoreWarnings.Equals(input.IgnoreWarnings))
                ) && 
                (
                    this.ConfirmationRequired == input.ConfirmationRequired ||
                    (this.ConfirmationRequired.HasValue && this.ConfirmationRequired.Equals(input.ConfirmationRequired))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Fields fold in a fixed order, and each step multiplies the previous result by 59.
            // Reordering the steps therefore changes every hash. Example: with only DutyId = 3
            // set, the result is 41 * 59 + 3 = 2422.
            unchecked // Overflow is fine, just wrap
            {
                int hashCode = 41;
                if (this.DutyId.HasValue)
                    hashCode = hashCode * 59 + this.DutyId.GetHashCode();
                if (this.CustomerCode != null)
                    hashCode = hashCode * 59 + this.CustomerCode.GetHashCode();
                if (this.CloudStaffPostingId != null)
                    hashCode = hashCode * 59 + this.CloudStaffPostingId.GetHashCode();
                if (this.IgnoreWarnings.HasValue)
                    hashCode = hashCode * 59 + this.IgnoreWarnings.GetHashCode();
                if (this.ConfirmationRequired.HasValue)
                    hashCode = hashCode * 59 + this.ConfirmationRequired.GetHashCode();
                return hashCode;
            }
        }

    }

}
