/*
 * Builds the message details' participant lists from an InstantMessageDetailsDto. Each user list
 * goes to its own section factory, which returns a label and users. The two results become the two
 * MessageDetailsParticipantSection entries, read first. Users who have not read the message come
 * in as UserProfileSummary and are mapped to MessageDetailsParticipant here, so both sections hold
 * the same item type.
 */
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Social.Dto;
using Loop.Core.Users;

namespace Loop.Core.Social.Messages
{
    /// <summary>
    /// The two sections of a message's details: first those who have read it, then those who have
    /// not.
    /// </summary>
    public class MessageDetailSectionsFactory : IMessageDetailSectionsFactory
    {
        private readonly IReadMessageSectionFactory _readMessageSectionFactory;
        private readonly INotReadMessageSectionFactory _notReadMessageSectionFactory;

        public MessageDetailSectionsFactory(IReadMessageSectionFactory readMessageSectionFactory,
            INotReadMessageSectionFactory notReadMessageSectionFactory)
        {
            _readMessageSectionFactory = readMessageSectionFactory;
            _notReadMessageSectionFactory = notReadMessageSectionFactory;
        }

        /// <summary>
        /// A null UsersRead or UsersNotRead list is swapped for an empty sequence, so both
        /// factories always get a sequence. The list returned always has two sections, even when
        /// both are empty.
        /// </summary>
        public List<MessageDetailsParticipantSection> CreateItem(InstantMessageDetailsDto instantMessageDetailsDto)
        {
            var read = _readMessageSectionFactory.CreateItem(
                instantMessageDetailsDto.UsersRead ?? Enumerable.Empty<MessageDetailsParticipant>());
            var notRead = _notReadMessageSectionFactory.CreateItem(
                instantMessageDetailsDto.UsersNotRead ?? Enumerable.Empty<UserProfileSummary>());

            // For the not-read section only Id, Name (as DisplayName) and ImageUrl are copied from
            // each profile summary. Any other participant field keeps its default.
            return new List<MessageDetailsParticipantSection>
            {
                new MessageDetailsParticipantSection(read.Label, read.Users),
                new MessageDetailsParticipantSection(notRead.Label, notRead.Users
                    .Select(user => new MessageDetailsParticipant
                    {
                        Id = user.Id,
                        DisplayName = user.Name,
                        ImageUrl = user.ImageUrl
                    }).ToList())
            };
        }
    }
}
