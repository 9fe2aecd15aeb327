using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	/// <summary>
	/// V1 rest period: here the duration is a string, so the value is passed through unparsed.
	/// </summary>
	public class RestPeriodEntryRestPeriodEntryV1
	{
		public RestPeriodEntryRestPeriodEntryV1()
		{
		}

		public RestPeriodEntryRestPeriodEntryV1(string duration = default(string), string start = default(string))
		{
			Duration = duration;
			Start = start;
		}

		/// <summary>
		/// Gets or Sets Duration
		/// </summary>
		[JsonProperty(PropertyName = "duration")]
		public string Duration { get; set; }

		/// <summary>
		/// Gets or Sets Start
		/// </summary>
		[JsonProperty(PropertyName = "start")]
		public string Start { get; set; }

	}

}
