/*
 * Checks the messaging view models against a SocialHost: starting a chat, removing a participant,
 * sending a survey, read receipts and renaming a group chat. Each test registers the API routes it
 * needs with On and opens one view model through _host.Open with navigation parameters. It waits
 * on loads with AuthHost.UntilAsync, then asserts on the view model, on the route and parameters
 * in _host.LastOpened or _host.Navigation, and on the bodies of the requests the API received.
 * xUnit builds the class afresh for each test, so every test gets its own host with its own
 * registrations and recorded requests.
 */
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Loop.App.Models.Messages;
using Loop.App.Utilities;
using Loop.App.ViewModels.Messages;
using Loop.App.ViewModels.Messages.Popups;
using Loop.Core.Social.Dto;
using Loop.Framework.Core.Navigation;
using Loop.Tests.Auth;
using Loop.Tests.CoreBase;
using Xunit;

namespace Loop.Tests.Social
{
    public class MessagesTests
    {
        private readonly SocialHost _host = new SocialHost();

        [Fact]
        public async Task A_new_chat_needs_someone_picked_and_opens_the_thread_made_for_them()
        {
            // Suggest returns two users. Putting a thread answers with id 903, which the chat
            // route must then carry.
            _host.Api.On(HttpMethod.Get, "instantmessagerecipients/suggest", @"{ ""CanSuggestMore"": false, ""Users"": [
                    { ""Id"": 1003, ""displayName"": ""Priya Shah"" }, { ""Id"": 1004, ""displayName"": ""Jordan Lee"" } ] }")
                .On(HttpMethod.Put, "instantmessagethreads/put", @"{ ""ThreadId"": 903 }");
            var newChat = _host.Open<NewChatViewModel>();
            await AuthHost.UntilAsync(() => newChat.Contacts.Count == 2);

            // With nobody picked, Next opens nothing.
            newChat.NextCommand.Execute(null);
            Assert.Empty(_host.Navigation.Opened);

            // Toggling the first contact picks it, making it the only picked contact.
            newChat.Contacts[0].ToggleSelectedCommand.Execute(null);
            Assert.Equal("Priya Shah", newChat.PickedContacts.Single().Name);

            await _host.OpensAsync(newChat.NextCommand);
            // The chat route is opened relative to the current screen, with a ../ prefix.
            Assert.Equal("../" + NavigationRoutes.Chat, _host.LastOpened.Route);
            Assert.Equal(903, _host.LastOpened.Parameters.GetValue<int>(NavigationParameterKeys.ThreadId));
            // The put body must carry the picked user's id, 1003.
            Assert.Contains("1003", _host.Api.RequestsTo("instantmessagethreads/put").Single().Body);
        }

        [Fact]
        public async Task A_thread_admin_removes_a_participant_after_confirming()
        {
            // MessageParticipants is registered twice. The first answer lists the admin and one
            // other person, and the second lists only the admin, so the reload after removal can
            // show a single participant.
            _host.Api.On(HttpMethod.Get, "MessageParticipants", @"[
                    { ""Id"": 1001, ""displayName"": ""Sam Taylor"", ""IsAdmin"": true },
                    { ""Id"": 1002, ""displayName"": ""Alex Morgan"" } ]", System.Net.HttpStatusCode.OK)
                .On(HttpMethod.Get, "MessageParticipants", @"[ { ""Id"": 1001, ""displayName"": ""Sam Taylor"", ""IsAdmin"": true } ]")
                .On(HttpMethod.Put, "instantmessagethreadaccess/delete", "");
            var participants = _host.Open<MessageParticipantsViewModel>(new NavigationParameters
            {
                { NavigationParameterKeys.ThreadId, 901 },
                { NavigationParameterKeys.IsAdmin, true }
            });
            await AuthHost.UntilAsync(() => participants.MessageThreadParticipantsFiltered.Count == 2);
            // The second participant is the non-admin one that is removed.
            var alex = participants.MessageThreadParticipantsFiltered[1];
            Assert.True(participants.ThreadAdminView);
            Assert.True(alex.IsViewedByThreadAdmin);

            // The actions popup is answered with Remove through SocialHost.Return. That answer
            // must then open the removal confirmation popup.
            await _host.OpensAsync(participants.AdminAdditionalOptionsCommand, alex);
            Assert.Equal(NavigationRoutes.MessageParticipantActionsPopup, _host.LastOpened.Route);
            SocialHost.Return(participants, new NavigationParameters { { NavigationParameterKeys.Remove, true } });
            await AuthHost.UntilAsync(() => _host.LastOpened.Route == NavigationRoutes.MessageParticipantRemovePopup);
            // Answering Confirmed sends the delete and reloads the list, down to one participant.
            SocialHost.Return(participants, new NavigationParameters { { NavigationParameterKeys.Confirmed, true } });
            await AuthHost.UntilAsync(() => participants.MessageThreadParticipantsFiltered.Count == 1);

            // The delete body must carry the removed person's id, 1002.
            Assert.Contains("1002", _host.Api.RequestsTo("instantmessagethreadaccess/delete").Single().Body);
        }

        [Fact]
        public async Task A_survey_is_sent_only_with_its_required_questions_answered()
        {
            // The survey has one required question, with one option.
            _host.Api.On(HttpMethod.Get, "surveys/6a1f0000-0000-4000-8000-000000000001", @"{ ""Code"": ""OK"", ""Survey"": {
                    ""Id"": ""6a1f0000-0000-4000-8000-000000000001"", ""Title"": ""Rota feedback"", ""Type"": 2, ""Questions"": [
                    { ""Id"": ""6a1f0000-0000-4000-8000-000000000002"", ""Title"": ""How was the rota?"", ""Type"": 3, ""IsOptional"": false, ""Order"": 0,
                      ""Options"": [ { ""Id"": ""6a1f0000-0000-4000-8000-000000000003"", ""Title"": ""Good"", ""Order"": 0 } ] } ] } }")
                .On(HttpMethod.Post, "surveys/fill", @"{ ""Code"": ""OK"" }");
            var survey = _host.Open<FillSurveyViewModel>(new NavigationParameters
            {
                { NavigationParameterKeys.SurveyId, System.Guid.Parse("6a1f0000-0000-4000-8000-000000000001") }
            });
            await AuthHost.UntilAsync(() => survey.Questions.Any());

            // Sending while the required question is unanswered opens the warning popup and marks
            // the question invalid. Since only one fill request is found at the end, this first
            // send posted nothing.
            await _host.OpensAsync(survey.SendCommand);
            Assert.Equal(NavigationRoutes.SurveyWarningPopup, _host.LastOpened.Route);
            Assert.True(survey.Questions.Single().IsInvalid);

            // The answer popup is opened on its own with the same question object, so choosing its
            // answer fills the survey's question.
            var answers = _host.Open<SurveyAnswerPopupViewModel>(new NavigationParameters { { NavigationParameterKeys.SurveyQuestion, survey.Questions.Single() } });
            // Choosing the only answer goes back once. Sending again goes back a second time,
            // which is why the second wait expects two.
            await AuthHost.RunAsync(answers.SelectAnswerCommand, () => _host.Navigation.WentBack.Any(), answers.Answers.Single());
            await AuthHost.RunAsync(survey.SendCommand, () => _host.Navigation.WentBack.Count == 2);

            // The fill body must carry the chosen option's id.
            Assert.Contains("6a1f0000-0000-4000-8000-000000000003", _host.Api.RequestsTo("surveys/fill").Single().Body);
        }

        [Fact]
        public async Task A_messages_info_heads_those_who_read_it_apart_from_those_who_have_not()
        {
            // For message 901, one user has read it and one has not.
            _host.Api.On(HttpMethod.Get, "InstantMessageRead/901", @"{
                    ""UsersRead"": [ { ""Id"": 1002, ""DisplayName"": ""Alex Morgan"", ""IsRead"": true } ],
                    ""UsersNotRead"": [ { ""Id"": 1003, ""displayName"": ""Priya Shah"" } ] }");
            // KeyLocalization is used only to build the ChatMessage that the info screen receives.
            var localization = new QueryHandlerTests.KeyLocalization();
            var info = _host.Open<MessageInfoViewModel>(new NavigationParameters
            {
                { NavigationParameterKeys.ThreadId, 901 },
                { NavigationParameterKeys.ChatMessage, new ChatMessage(localization, new InstantMessage { Id = 7001, Body = "Running late" }, 1001) }
            });
            await AuthHost.UntilAsync(() => info.MessageDetailsParticipants.Count == 2);

            // The sections come in the order Read then Sent, each holding one person.
            Assert.Equal(new[] { "Read", "Sent" }, info.MessageDetailsParticipants.Select(section => section.Delivered));
            Assert.Equal("Alex Morgan", info.MessageDetailsParticipants[0].Single().DisplayName);
            Assert.Equal("Priya Shah", info.MessageDetailsParticipants[1].Single().DisplayName);
        }

        [Fact]
        public async Task Chat_name_on_a_group_chats_info_opens_its_renaming()
        {
            var chatInfo = _host.Open<ChatInfoViewModel>(new NavigationParameters
            {
                { NavigationParameterKeys.ThreadId, 902 },
                { NavigationParameterKeys.IsGroupChat, true }
            });

            // On a group chat, the edit name command opens the rename route with the same thread
            // id.
            await _host.OpensAsync(chatInfo.NavigateToEditNameCommand);

            Assert.Equal(NavigationRoutes.ChatEditName, _host.LastOpened.Route);
            Assert.Equal(902, _host.LastOpened.Parameters.GetValue<int>(NavigationParameterKeys.ThreadId));
        }

        [Fact]
        public async Task A_group_chat_is_renamed_only_with_a_name()
        {
            _host.Api.On(HttpMethod.Put, "instantmessagethreads/changetitle", "");
            var editName = _host.Open<ChatEditNameViewModel>(new NavigationParameters { { NavigationParameterKeys.ThreadId, 902 } });
            // With no text yet, the name is not valid.
            Assert.False(editName.IsNameValid);

            editName.Text = "Ward 7 nurses";
            Assert.True(editName.IsNameValid);
            // Saving sends the new title and then goes back once.
            await AuthHost.RunAsync(editName.SaveCommand, () => _host.Navigation.WentBack.Any());

            // The title is sent as the newtitle query value, not in the body.
            Assert.Equal("Ward 7 nurses", _host.Api.RequestsTo("instantmessagethreads/changetitle").Single().Query["newtitle"]);
            // Going back hands the new name to the previous screen under GroupChatName.
            Assert.Equal("Ward 7 nurses", _host.Navigation.WentBack.Single().GetValue<string>(NavigationParameterKeys.GroupChatName));
        }
    }
}
