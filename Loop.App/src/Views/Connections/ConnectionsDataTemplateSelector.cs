/*
 * Chooses the Xamarin.Forms row template for each ApiConnection shown in a list, from one of five
 * templates assigned from outside, such as in XAML. A template left unassigned comes back as null.
 */
using Loop.Core.Social.Dto.Enum;
using System;
using Loop.Core.Social.Dto;
using Xamarin.Forms;

namespace Loop.App.Views.Connections
{
    public class ConnectionsDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate BlockedConnectionDataTemplate { get; set; }
        public DataTemplate ConnectedPersonDataTemplate { get; set; }
        public DataTemplate ConnectionInviteDataTemplate { get; set; }
        public DataTemplate RequestedConnectionDataTemplate { get; set; }
        public DataTemplate SuggestedConnectionDataTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is ApiConnection connection)
            {
                // The blocked check runs before the status switch, so a blocked connection always
                // gets the blocked template whatever its status is, for example Connected.
                if (connection.CurrentUserIsBlocked)
                {
                    return BlockedConnectionDataTemplate;
                }

                switch (connection.Status)
                {
                    case ConnectionStatus.Connected:
                        return ConnectedPersonDataTemplate;
                    case ConnectionStatus.Invited:
                        return ConnectionInviteDataTemplate;
                    case ConnectionStatus.Suggested:
                        return SuggestedConnectionDataTemplate;
                    case ConnectionStatus.Requested:
                        return RequestedConnectionDataTemplate;
                    default:
                        break;
                }
            }

            // Reached for items that are not ApiConnection and for any status outside the four
            // cases, so such items throw instead of getting a template.
            throw new ArgumentException();
        }
    }
}
