/*
 * Nests a single RequestNoteRequestNoteV1 under the JSON key "requestNote", so one note is an
 * object rather than a list.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	public class RequestNotesRequestNotesV1
	{
		public RequestNotesRequestNotesV1()
		{
		}

		/// <summary>
		/// Omitting the note leaves RequestNote null.
		/// </summary>
		public RequestNotesRequestNotesV1(RequestNoteRequestNoteV1 requestNote = default(RequestNoteRequestNoteV1))
		{
			RequestNote = requestNote;
		}

		/// <summary>
		/// Gets or Sets RequestNote
		/// </summary>
		[JsonProperty(PropertyName = "requestNote")]
		public RequestNoteRequestNoteV1 RequestNote { get; set; }

	}

}
