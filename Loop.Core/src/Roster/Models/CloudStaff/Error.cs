/*
 * One error entry: a message plus its untyped arguments.
 */
using System.Collections.Generic;

namespace Loop.Core.Roster.Models.CloudStaff
{
	public class Error
	{
		public string Message { get; set; }
		public List<object> Args { get; set; }
	}
}
