using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	/// <summary>
	/// A single note on a request, holding its text, author and creation time.
	/// </summary>
	public class RequestNoteRequestNoteV1
	{
		public RequestNoteRequestNoteV1()
		{
		}

		/// <summary>
		/// Created is a string, so the timestamp is kept exactly as received and is not parsed into
		/// a date.
		/// </summary>
		public RequestNoteRequestNoteV1(string text = default(string), string created = default(string), string createdBy = default(string))
		{
			Text = text;
			Created = created;
			CreatedBy = createdBy;
		}

		/// <summary>
		/// Gets or Sets Text
		/// </summary>
		[JsonProperty(PropertyName = "text")]
		public string Text { get; set; }

		/// <summary>
		/// Gets or Sets Created
		/// </summary>
		[JsonProperty(PropertyName = "created")]
		public string Created { get; set; }

		/// <summary>
		/// Gets or Sets CreatedBy
		/// </summary>
		[JsonProperty(PropertyName = "createdBy")]
		public string CreatedBy { get; set; }

	}

}
