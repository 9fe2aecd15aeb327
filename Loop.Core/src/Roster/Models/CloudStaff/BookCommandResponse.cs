/*
 * Result of a book command: success flag, output, structured errors and plain-text messages.
 */
using System.Collections.Generic;

namespace Loop.Core.Roster.Models.CloudStaff
{
	public class BookCommandResponse
	{
		public object Output { get; set; }
		public bool Ok { get; set; }
		public List<Error> Errors { get; set; }
		public List<string> messages { get; set; }
	}
}
