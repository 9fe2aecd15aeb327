/*
 * One participant in a message's read details. DateTimeRead is nullable, while TimeRead and
 * DateRead are separate strings that nothing here derives from it.
 */
using System;
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    [Preserve(AllMembers = true)]
    public class MessageDetailsParticipant
    {
        public string ImageUrl { get; set; }
        public string DisplayName { get; set; }
        public int Id { get; set; }
        public DateTime? DateTimeRead { get; set; }
        public bool HasImage => !String.IsNullOrWhiteSpace(ImageUrl);

        public bool IsRead { get; set; }
        public string TimeRead { get; set; }

        public string DateRead { get; set; }
    }
}
