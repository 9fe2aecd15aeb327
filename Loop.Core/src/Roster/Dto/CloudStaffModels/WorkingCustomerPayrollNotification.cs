using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using System.Text;

namespace Loop.Core.Roster.Dto.CloudStaffModels
{
    /// <summary>
    /// Setters are private, so values are set only by deserialization. With DataContract, only
    /// DataMember properties are read or written, under the camelCase names given.
    /// </summary>
    [DataContract]
    public class WorkingCustomerPayrollNotification : IEquatable<WorkingCustomerPayrollNotification>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WorkingCustomerPayrollNotification" /> class.
        /// </summary>
        [JsonConstructorAttribute]
        public WorkingCustomerPayrollNotification()
        {
        }

        /// <summary>
        /// Gets or Sets WorkingExtractRunId
        /// </summary>
        [DataMember(Name = "workingExtractRunId", EmitDefaultValue = false)]
        public int? WorkingExtractRunId { get; private set; }

        /// <summary>
        /// Gets or Sets WorkingCustomerCode
        /// </summary>
        [DataMember(Name = "workingCustomerCode", EmitDefaultValue = false)]
        public string WorkingCustomerCode { get; private set; }
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class WorkingCustomerPayrollNotification {\n");
            sb.Append("  WorkingExtractRunId: ").Append(WorkingExtractRunId).Append("\n");
            sb.Append("  WorkingCustomerCode: ").Append(WorkingCustomerCode).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // EmitDefaultValue = false leaves a null run id or customer code out of the JSON
            // entirely.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A null, or any other type including the V2 class, becomes null here and compares
            // unequal.
            return this.Equals(input as WorkingCustomerPayrollNotification);
        }

        /// <summary>
        /// Returns true if WorkingCustomerPayrollNotification instances are equal
        /// </summary>
        /// <param name="input">Instance of WorkingCustomerPayrollNotification to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(WorkingCustomerPayrollNotification input)
        {
            if (input == null)
                return false;

            // Equal when both fields match. Two nulls count as a match through the == check.
            return
                (
                    this.WorkingExtractRunId == input.WorkingExtractRunId ||
                    (this.WorkingExtractRunId != null &&
                    this.WorkingExtractRunId.Equals(input.WorkingExtractRunId))
                ) &&
                (
                    this.WorkingCustomerCode == input.WorkingCustomerCode ||
                    (this.WorkingCustomerCode != null &&
                    this.WorkingCustomerCode.Equals(input.WorkingCustomerCode))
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
                // Seed 41, then times 59 plus each non-null field's hash, so equal objects hash
                // equally. Run id 3 alone gives 41*59+3 = 2422.
                int hashCode = 41;
                if (this.WorkingExtractRunId != null)
                    hashCode = hashCode * 59 + this.WorkingExtractRunId.GetHashCode();
                if (this.WorkingCustomerCode != null)
                    hashCode = hashCode * 59 + this.WorkingCustomerCode.GetHashCode();
                return hashCode;
            }
        }

    }
}
