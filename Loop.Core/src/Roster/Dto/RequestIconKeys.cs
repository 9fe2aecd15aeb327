using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	/// <summary>
	/// Status flags for a request's icons; each is a nullable bool, so a missing flag reads as
	/// null, not false.
	/// </summary>
	public class RequestIconKeys
	{
		public RequestIconKeys()
		{
		}

		/// <summary>
		/// Nothing here stops approved, denied and pending from being set together; callers
		/// choosing an icon must decide which wins.
		/// </summary>
		public RequestIconKeys(bool? hasNotes = default(bool?), bool? requestApproved = default(bool?), bool? requestDenied = default(bool?), bool? requestPending = default(bool?))
		{
			HasNotes = hasNotes;
			RequestApproved = requestApproved;
			RequestDenied = requestDenied;
			RequestPending = requestPending;
		}

		/// <summary>
		/// Gets or Sets HasNotes
		/// </summary>
		[JsonProperty(PropertyName = "hasNotes")]
		public bool? HasNotes { get; set; }

		/// <summary>
		/// Gets or Sets RequestApproved
		/// </summary>
		[JsonProperty(PropertyName = "requestApproved")]
		public bool? RequestApproved { get; set; }

		/// <summary>
		/// Gets or Sets RequestDenied
		/// </summary>
		[JsonProperty(PropertyName = "requestDenied")]
		public bool? RequestDenied { get; set; }

		/// <summary>
		/// Gets or Sets RequestPending
		/// </summary>
		[JsonProperty(PropertyName = "requestPending")]
		public bool? RequestPending { get; set; }

	}

}
