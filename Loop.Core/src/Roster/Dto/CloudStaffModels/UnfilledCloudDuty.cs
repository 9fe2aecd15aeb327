using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Loop.Core.Roster.Dto.CloudStaffModels
{
    /// <summary>
    /// One page of the cloud staff duties that a worker may book.
    /// </summary>
    [DataContract]
    public class PagedResultUnfilledCloudDuty
    {
        [DataMember(Name = "items", EmitDefaultValue = false)]
        public List<UnfilledCloudDuty> Items { get; set; }
    }

    /// <summary>
    /// An unfilled duty with the cloud staff posting it would be booked on.
    /// </summary>
    [DataContract]
    public class UnfilledCloudDuty
    {
        [DataMember(Name = "duty", EmitDefaultValue = false)]
        public Duty Duty { get; set; }

        [DataMember(Name = "cloudStaffPostingId", EmitDefaultValue = false)]
        public string CloudStaffPostingId { get; set; }
    }

    /// <summary>
    /// The address of the place where a cloud staff duty is worked.
    /// </summary>
    [DataContract]
    public class DutyLocation
    {
        [DataMember(Name = "addressLine1", EmitDefaultValue = false)]
        public string AddressLine1 { get; set; }

        [DataMember(Name = "addressLine2", EmitDefaultValue = false)]
        public string AddressLine2 { get; set; }

        [DataMember(Name = "addressLine3", EmitDefaultValue = false)]
        public string AddressLine3 { get; set; }

        [DataMember(Name = "townCity", EmitDefaultValue = false)]
        public string TownCity { get; set; }

        [DataMember(Name = "postCode", EmitDefaultValue = false)]
        public string PostCode { get; set; }
    }

    /// <summary>
    /// One customer (trust) the user prefers to see cloud staff duties from, stored by its code.
    /// </summary>
    public class UserAccountPreferedCustomer
    {
        public string Code { get; set; }
    }

    /// <summary>
    /// One customer's entry in the cluster diagnostics; nothing reads its content.
    /// </summary>
    [DataContract]
    public class CustomerDiagnostics
    {
    }
}
