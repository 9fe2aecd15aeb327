using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.CloudStaffModels 
{ 
    /// <summary>
    /// Search request for unfilled duties. All fields are optional with public setters, and any
    /// left null is omitted from the JSON.
    /// </summary>
    [DataContract]
    public class CompatibleUnfilledDutiesRequest : IEquatable<CompatibleUnfilledDutiesRequest>
    { 

        /// <summary>
        /// Initializes a new instance of the <see cref="CompatibleUnfilledDutiesRequest" /> class.
        /// </summary>
        [JsonConstructorAttribute]
        public CompatibleUnfilledDutiesRequest() { }

        /// <summary>
        /// Gets or Sets DateFrom
        /// </summary>
        [DataMember(Name="dateFrom", EmitDefaultValue=false)]
        public DateTime? DateFrom { get; set; }

        /// <summary>
        /// Gets or Sets DateTo
        /// </summary>
        [DataMember(Name="dateTo", EmitDefaultValue=false)]
        public DateTime? DateTo { get; set; }

        /// <summary>
        /// Gets or Sets Page
        /// </summary>
        [DataMember(Name="page", EmitDefaultValue=false)]
        public int? Page { get; set; }

        /// <summary>
        /// Gets or Sets PageSize
        /// </summary>
        [DataMember(Name="pageSize", EmitDefaultValue=false)]
        public int? PageSize { get; set; }

        /// <summary>
        /// Gets or Sets DutiesForCustomerCodes
        /// </summary>
        [DataMember(Name="dutiesForCustomerCodes", EmitDefaultValue=false)]
        public List<string> DutiesForCustomerCodes { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class CompatibleUnfilledDutiesRequest {\n");
            // Dates print in the current culture's format, and unset fields print empty.
            sb.Append("  DateFrom: ").Append(DateFrom).Append("\n");
            sb.Append("  DateTo: ").Append(DateTo).Append("\n");
            sb.Append("  Page: ").Append(Page).Append("\n");
            sb.Append("  PageSize: ").Append(PageSize).Append("\n");
            // The list prints as its type name, not as the codes it holds.
            sb.Append("  DutiesForCustomerCodes: ").Append(DutiesForCustomerCodes).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Page or PageSize set to 0 is still written, because only null is omitted. An empty
            // DutiesForCustomerCodes list is written as [], while a null one is left out.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as CompatibleUnfilledDutiesRequest);
        }

        /// <summary>
        /// Returns true if CompatibleUnfilledDutiesRequest instances are equal
        /// </summary>
        /// <param name="input">Instance of CompatibleUnfilledDutiesRequest to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(CompatibleUnfilledDutiesRequest input)
        {
            if (input == null)
                return false;

            // Dates compare by ticks and ignore DateTimeKind. Customer codes compare in order and
            // case-sensitively, so ["A", "B"] and ["B", "A"] make the requests unequal. A null
            // list against an empty list also makes them unequal.
            return 
                (
                    this.DateFrom == input.DateFrom ||
                    (this.DateFrom.HasValue && this.DateFrom.Equals(input.DateFrom))
                ) && 
                (
                    this.DateTo == input.DateTo ||
                    (this.DateTo.HasValue && this.DateTo.Equals(input.DateTo))
                ) && 
                (
                    this.Page == input.Page ||
                    (this.Page.HasValue && this.Page.Equals(input.Page))
                ) && 
                (
                    this.PageSize == input.PageSize ||
                    (this.PageSize.HasValue && this.PageSize.Equals(input.PageSize))
                ) && 
                (
                    this.DutiesForCustomerCodes == input.DutiesForCustomerCodes ||
                    this.DutiesForCustomerCodes != null &&
                    input.DutiesForCustomerCodes != null &&
                    this.DutiesForCustomerCodes.SequenceEqual(input.DutiesForCustomerCodes)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Example: with only Page = 1 set, the result is 41 * 59 + 1 = 2420. Fields are folded
            // in declaration order.
            unchecked // Overflow is fine, just wrap
            {
                int hashCode = 41;
                if (this.DateFrom.HasValue)
                    hashCode = hashCode * 59 + this.DateFrom.GetHashCode();
                if (this.DateTo.HasValue)
                    hashCode = hashCode * 59 + this.DateTo.GetHashCode();
                if (this.Page.HasValue)
                    hashCode = hashCode * 59 + this.Page.GetHashCode();
                if (this.PageSize.HasValue)
                    hashCode = hashCode * 59 + this.PageSize.GetHashCode();
                if (this.DutiesForCustomerCodes != null)
                    hashCode = hashCode * 59 + this.DutiesForCustomerCodes.GetHashCode();
                return hashCode;
            }
        }

    }

}
