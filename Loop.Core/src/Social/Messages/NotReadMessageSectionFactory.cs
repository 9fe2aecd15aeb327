/*
 * Builds the "Sent" section of a message's details from the users who have not read it: the label
 * is translated through the localization service, and the users are copied into a list.
 */
using Loop.Core.Abstractions;
using Loop.Core.Social.Dto;
using Loop.Core.Users;
using System.Collections.Generic;
using System.Linq;

namespace Loop.Core.Social.Messages
{
    public class NotReadMessageSectionFactory : INotReadMessageSectionFactory
    {
        private readonly ILocalizationService _localizationService;

        public NotReadMessageSectionFactory(ILocalizationService localizationService)
        {
            _localizationService = localizationService;
        }

        public NotReadMessageSection CreateItem(IEnumerable<UserProfileSummary> usersNotRead)
        {
            return new NotReadMessageSection
            {
                Label = _localizationService.Translate("Sent"),
                Users = usersNotRead.ToList()
            };
        }
    }
}
