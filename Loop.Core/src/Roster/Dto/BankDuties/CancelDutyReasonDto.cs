/*
 * Carries one duty cancellation reason, with Json.NET binding each field by its property name.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto.BankDuties
{
    public class CancelDutyReasonDto
    {
        public int ID { get; set; }
        public string IsObsolete { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
    }
}
