/*
 * Chooses between two Xamarin.Forms templates for ApiConnection items by status. Unlike the other
 * selector, it has no blocked check and handles only Connected and Invited.
 */
using Loop.Core.Social.Dto.Enum;
using System;
using Loop.Core.Social.Dto;
using Xamarin.Forms;

namespace Loop.App.Views.Connections
{
    public class GroupedConnectionsDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ConnectionInviteDataTemplate { get; set; }
        public DataTemplate ConnectedPersonDataTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is ApiConnection connection)
            {
                switch (connection.Status)
                {
                    case ConnectionStatus.Connected:
                        return ConnectedPersonDataTemplate;
                    case ConnectionStatus.Invited:
                        return ConnectionInviteDataTemplate;
                    default:
                        break;
                }
            }

            // Suggested, Requested, any other status, and non-ApiConnection items all end here and
            // throw ArgumentException.
            throw new ArgumentException();
        }
    }
}
