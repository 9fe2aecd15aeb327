using Loop.Core.Abstractions;
using Loop.Core.Social.Dto;
using System.Collections.Generic;
using System.Linq;

namespace Loop.Core.Social.Messages
{
    public class ReadMessageSectionFactory : IReadMessageSectionFactory
    {
        private readonly ILocalizationService _localizationService;

        public ReadMessageSectionFactory(ILocalizationService localizationService)
        {
            _localizationService = localizationService;
        }

        public ReadMessageSection CreateItem(IEnumerable<MessageDetailsParticipant> usersRead)
        {
            // Uses the same "Sent" localization key as the not-read section; the sequence is
            // copied to a list when the section is created.
            return new ReadMessageSection
            {
                Label = _localizationService.Translate("Sent"),
                Users = usersRead.ToList()
            };
        }
    }
}
