using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.CloudStaffModels 
{ 
    /// <summary>
    /// CloudStaffDutyAssignments
    /// </summary>
    [DataContract]
    public class CloudStaffDutyAssignments : IEquatable<CloudStaffDutyAssignments>
    { 

        /// <summary>
        /// Initializes a new instance of the <see cref="CloudStaffDutyAssignments" /> class.
        /// </summary>
        [JsonConstructorAttribute]
        public CloudStaffDutyAssignments() { }

        /// <summary>
        /// Gets or Sets UnfilledCloudDuty
        /// </summary>
        [DataMember(Name="UnfilledCloudDuty", EmitDefaultValue=false)]
        public List<UnfilledCloudDuty> UnfilledCloudDuty { get; private set; }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns><c>true</c> if the current object is equal to the other parameter; otherwise, <c>false</c>.</returns>
        public bool Equals(CloudStaffDutyAssignments other)
        {
            if (other == null)
                return false;

            // The lists match only when they have equal counts and each element equals its
            // counterpart in the same position, compared through the element's Equals. Two null
            // lists are equal. A null list against an empty one is not.
            return 
                this.UnfilledCloudDuty == other.UnfilledCloudDuty ||
                this.UnfilledCloudDuty != null &&
                other.UnfilledCloudDuty != null &&
                this.UnfilledCloudDuty.SequenceEqual(other.UnfilledCloudDuty);
        }
    }

}
