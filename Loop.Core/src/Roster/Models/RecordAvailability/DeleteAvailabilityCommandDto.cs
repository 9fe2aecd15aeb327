/*
 * Carries only the identifier of an availability to delete.
 */
namespace Loop.Core.Roster.Models.RecordAvailability
{
	public class DeleteAvailabilityCommandDto
	{
        public string Id { get; set; }

	}
}
