using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using System.Text;

namespace Loop.Core.Roster.Dto.CloudStaffModels
{
    /// <summary>
    /// Same fields and JSON names as WorkingCustomerPayrollNotification. Private setters mean
    /// values arrive only through deserialization, and only DataMember properties take part.
    /// </summary>
    [DataContract]
    public class WorkingCustomerPayrollNotificationV2 : IEquatable<WorkingCustomerPayrollNotificationV2>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WorkingCustomerPayrollNotificationV2" /> class.
        /// </summary>
        [JsonConstructorAttribute]
        public WorkingCustomerPayrollNotificationV2()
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
            sb.Append("class WorkingCustomerPayrollNotificationV2 {\n");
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
            // Null fields are omitted from the output because EmitDefaultValue is false on both
            // members.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // Anything not of this type, including the first notification class, becomes null and
            // compares unequal.
            return this.Equals(input as WorkingCustomerPayrollNotificationV2);
        }

        /// <summary>
        /// Returns true if WorkingCustomerPayrollNotificationV2 instances are equal
        /// </summary>
        /// <param name="input">Instance of WorkingCustomerPayrollNotificationV2 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(WorkingCustomerPayrollNotificationV2 input)
        {
            if (input == null)
                return false;

            // Each field matches when equal or both null, and both must match. A null customer
            // code never equals a set one.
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
                // Starts at 41 and folds in each non-null field as hash*59+value. With only run id
                // 3 the result is 2422. Nulls are skipped, so equal objects agree.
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
