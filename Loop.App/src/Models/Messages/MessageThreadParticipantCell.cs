/*
 * Pairs a thread participant's user summary with an admin-viewing flag.
 */
using Loop.App.Models.Pages;
using Loop.Core.Users;

namespace Loop.App.Models.Messages
{
	public class MessageThreadParticipantCell : IUserCell
	{
		public UserProfileSummary User { get; set; }
		public bool IsViewedByThreadAdmin { get; set; }
	}
}
