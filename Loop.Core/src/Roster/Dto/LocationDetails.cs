/*
 * Holds the name, address and contact strings of a location, each mapped to its own JSON key; all
 * seven are plain strings, and none is parsed or validated.
 */
using Microsoft.Rest;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class LocationDetails
        {
                public LocationDetails()
                {
                }
                /// <summary>
                /// Every parameter is optional and defaults to null, so a caller can set any
                /// subset; properties that are not passed stay null rather than empty.
                /// </summary>
                public LocationDetails(string name = default(string), string addressLines = default(string), string postCode = default(string), string townCity = default(string), string contactNumber = default(string), string site = default(string), string contactPerson = default(string))
                {
                        this.Name = name;
                        this.AddressLines = addressLines;
                        this.PostCode = postCode;
                        this.TownCity = townCity;
                        this.ContactNumber = contactNumber;
                        this.Site = site;
                        this.ContactPerson = contactPerson;
                }
                [JsonProperty(PropertyName = "name")]
                public string Name {get;set;}
                /// <summary>
                /// A single string, not a list; this class does not split it into separate lines.
                /// </summary>
                [JsonProperty(PropertyName = "addressLines")]
                public string AddressLines {get;set;}
                [JsonProperty(PropertyName = "postCode")]
                public string PostCode {get;set;}
                [JsonProperty(PropertyName = "townCity")]
                public string TownCity {get;set;}
                /// <summary>
                /// ContactNumber and ContactPerson are free text here, and no format is checked.
                /// </summary>
                [JsonProperty(PropertyName = "contactNumber")]
                public string ContactNumber {get;set;}
                [JsonProperty(PropertyName = "site")]
                public string Site {get;set;}
                [JsonProperty(PropertyName = "contactPerson")]
                public string ContactPerson {get;set;}
        }
}
