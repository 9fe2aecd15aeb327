/*
 * Uses the same six JSON keys and string types as RosterLocationDetails, so the same location JSON
 * deserializes into either class; nothing is parsed or validated here.
 */
using Loop.Core.Roster.Dto;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	public class RosterLocationDetailsRosterLocationDetailsV1
	{
		public RosterLocationDetailsRosterLocationDetailsV1()
		{
		}

		/// <summary>
		/// Each argument is stored as given; unset address parts stay null, and AddressLine2 and
		/// AddressLine3 may be absent independently of AddressLine1.
		/// </summary>
		public RosterLocationDetailsRosterLocationDetailsV1(string locationName = default(string), string addressLine1 = default(string), string addressLine2 = default(string), string addressLine3 = default(string), string postCode = default(string), string townCity = default(string))
		{
			LocationName = locationName;
			AddressLine1 = addressLine1;
			AddressLine2 = addressLine2;
			AddressLine3 = addressLine3;
			PostCode = postCode;
			TownCity = townCity;
		}

		[JsonProperty(PropertyName = "locationName")]
		public string LocationName { get; set; }

		[JsonProperty(PropertyName = "addressLine1")]
		public string AddressLine1 { get; set; }

		[JsonProperty(PropertyName = "addressLine2")]
		public string AddressLine2 { get; set; }

		[JsonProperty(PropertyName = "addressLine3")]
		public string AddressLine3 { get; set; }

		/// <summary>
		/// Postcode is stored as text with no format check.
		/// </summary>
		[JsonProperty(PropertyName = "postCode")]
		public string PostCode { get; set; }

		[JsonProperty(PropertyName = "townCity")]
		public string TownCity { get; set; }

	}

}
