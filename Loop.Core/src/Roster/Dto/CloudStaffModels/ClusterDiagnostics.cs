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
    /// Read-only diagnostics model. Only the [DataMember] properties are serialized, and nulls are
    /// omitted.
    /// </summary>
    [DataContract]
    public class ClusterDiagnostics : IEquatable<ClusterDiagnostics>
    { 

        /// <summary>
        /// Initializes a new instance of the <see cref="ClusterDiagnostics" /> class.
        /// </summary>
        [JsonConstructorAttribute]
        public ClusterDiagnostics() { }

        /// <summary>
        /// Gets or Sets ClusterName
        /// </summary>
        [DataMember(Name="clusterName", EmitDefaultValue=false)]
        public string ClusterName { get; private set; }

        /// <summary>
        /// Gets or Sets Customers
        /// </summary>
        [DataMember(Name="customers", EmitDefaultValue=false)]
        public List<CustomerDiagnostics> Customers { get; private set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class ClusterDiagnostics {\n");
            sb.Append("  ClusterName: ").Append(ClusterName).Append("\n");
            // Appending the list prints its type name, not the customer entries.
            sb.Append("  Customers: ").Append(Customers).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as ClusterDiagnostics);
        }

        /// <summary>
        /// Returns true if ClusterDiagnostics instances are equal
        /// </summary>
        /// <param name="input">Instance of ClusterDiagnostics to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ClusterDiagnostics input)
        {
            if (input == null)
                return false;

            // Customers compare item by item, in order, through each item's Equals, so the same
            // customers in a different order are unequal. A null list and an empty list are also
            // unequal. ClusterName comparison is ordinal and case-sensitive.
            return 
                (
                    this.ClusterName == input.ClusterName ||
                    (this.ClusterName != null &&
                    this.ClusterName.Equals(input.ClusterName))
                ) && 
                (
                    this.Customers == input.Customers ||
                    this.Customers != null &&
                    input.Customers != null &&
                    this.Customers.SequenceEqual(input.Customers)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // With both fields null the result is the seed 41. The name's string hash may differ
            // between processes, so the value should not be persisted.
            unchecked // Overflow is fine, just wrap
            {
                int hashCode = 41;
                if (this.ClusterName != null)
                    hashCode = hashCode * 59 + this.ClusterName.GetHashCode();
                if (this.Customers != null)
                    hashCode = hashCode * 59 + this.Customers.GetHashCode();
                return hashCode;
            }
        }

    }

}
