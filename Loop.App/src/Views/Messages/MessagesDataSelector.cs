/*
 * Chooses which of five settable templates renders a chat message: survey first, then participant
 * messages with or without an image, then other messages with an image, and MessageDataTemplate
 * otherwise.
 */
using Xamarin.Forms;

namespace Loop.App.Views.Messages
{
    public class MessagesDataSelector : DataTemplateSelector
    {
        public DataTemplate ParticipantMessageDataTemplate { get; set; }

        public DataTemplate ParticipantMessageImageDataTemplate { get; set; }

        public DataTemplate MessageDataImageTemplate { get; set; }

        public DataTemplate MessageDataTemplate { get; set; }

        public DataTemplate SurveyMessageDataTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var message = item as Loop.App.Models.Messages.ChatMessage;

            if (message != null)
            {
                // Survey wins over sender and image, so a participant's survey with an image still
                // gets the survey template.
                if (message.IsSurvey)
                    return SurveyMessageDataTemplate;

                if (message.IsParticipant)
                {
                    if (message.HasImage)
                        return ParticipantMessageImageDataTemplate;

                    return ParticipantMessageDataTemplate;
                }

                if (message.HasImage)
                    return MessageDataImageTemplate;
            }

            // Also the fallback for null items and for items that are not ChatMessage.
            return MessageDataTemplate;
        }
    }
}
