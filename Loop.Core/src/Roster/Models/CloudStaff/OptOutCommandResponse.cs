/*
 * Result of an opt-out command: success flag, output and structured errors.
 */
using System.Collections.Generic;

namespace Loop.Core.Roster.Models.CloudStaff
{
	public class OptOutCommandResponse
	{
		public object Output { get; set; }
		public bool Ok { get; set; }
		public List<Error> Errors { get; set; }
	}
}
