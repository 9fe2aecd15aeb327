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
            // Label text comes from the localization key "Read"; the sequence is copied to a list
            // when the section is created.
            return new ReadMessageSection
            {
                Label = _localizationService.Translate("Read"),
                Users = usersRead.ToList()
            };
        }
    }
}
