/*
 * A feature toggle list as returned in an OData-style payload, each toggle holding a default and a
 * forced status.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Loop.Core.Roster.Models.Common
{
	public class FeatureToggle
	{
		public int ID { get; set; }

		public string Name { get; set; }

		public bool DefaultStatus { get; set; }

		public string ForcedStatus { get; set; }
	}

	public class FeatureToggles
	{
		/// <summary>
		/// The dotted JSON key cannot be a C# name, so it is mapped explicitly.
		/// </summary>
		[JsonProperty("odata.metadata")]
		public string OdataMetadata { get; set; }

		public List<FeatureToggle> value { get; set; }
	}
}
