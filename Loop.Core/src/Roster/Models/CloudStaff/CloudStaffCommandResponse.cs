/*
 * Minimal command result carrying only a success flag and text messages.
 */
using System.Collections.Generic;

namespace Loop.Core.Roster.Models.CloudStaff
{
	public class CloudStaffCommandResponse
	{
		public bool ok { get; set; }
		public List<string> messages { get; set; }
	}
}
