using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	/// <summary>
	/// A rest period with an int duration and a start kept as an unparsed string.
	/// </summary>
	public class RestPeriodEntry
	{
		public RestPeriodEntry()
		{
		}

		/// <summary>
		/// Both arguments are optional; an omitted duration stays null, not 0.
		/// </summary>
		public RestPeriodEntry(int? duration = default(int?), string start = default(string))
		{
			Duration = duration;
			Start = start;
		}

		/// <summary>
		/// Gets or Sets Duration
		/// </summary>
		[JsonProperty(PropertyName = "duration")]
		public int? Duration { get; set; }

		/// <summary>
		/// Gets or Sets Start
		/// </summary>
		[JsonProperty(PropertyName = "start")]
		public string Start { get; set; }

	}

}
