/*
 * Maps XML with a Preferences root element to an array of preferred customers.
 */
using System.Xml.Serialization;

namespace Loop.Core.Roster.Dto.CloudStaffModels
{
    [XmlRoot("Preferences")]
    public class CloudStaffCustomerPreferences
    {
        /// <summary>
        /// Each Trust element directly under the root becomes one array entry, with no wrapper
        /// element.
        /// </summary>
        [XmlElement("Trust")]
        public UserAccountPreferedCustomer[] UserAccountPreferedCustomers { get; set; }
    }
}
