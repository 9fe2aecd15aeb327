/*
 * Holds a customer's code, full name and application instances, which Newtonsoft.Json maps to JSON
 * keys.
 */
namespace Loop.Core.Roster.Dto
{
	using System.Collections.Generic;
	using Newtonsoft.Json;

	public class CerberusCustomer
	{
		public CerberusCustomer()
		{
		}

		/// <summary>
		/// Omitted arguments stay null, and that includes the list.
		/// </summary>
		public CerberusCustomer(string code = null, string fullName = null, IList<ApplicationInstance> applicationInstances = null)
		{
			Code = code;
			FullName = fullName;
			ApplicationInstances = applicationInstances;
		}


		[JsonProperty(PropertyName = "code")]
		public string Code { get; set; }

		[JsonProperty(PropertyName = "fullName")]
		public string FullName { get; set; }

		/// <summary>
		/// Null, not empty, when the JSON omits the key, so loops over it need a null check.
		/// </summary>
		[JsonProperty(PropertyName = "applicationInstances")]
		public IList<ApplicationInstance> ApplicationInstances { get; set; }
	}
}
