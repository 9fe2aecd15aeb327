/*
 * Wraps the messaging and safeguarding endpoints of a remote HTTP API behind typed async methods.
 * Each method turns its arguments into a relative path, an optional query-string dictionary and an
 * optional body, then hands them to one of the GetAsync, PostAsync, PutAsync or DeleteAsync
 * helpers inherited from BaseApiClient. The only state the methods share is the HttpClient given
 * to the constructor, whose default Accept header is set once there. Methods with a typed result
 * pass the response type as the last generic argument, and the others await the call and return
 * nothing. Every await uses ConfigureAwait(false), so continuations do not need the caller's
 * synchronization context.
 */
using Loop.Core.Social.Dto;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Users;

namespace Loop.Core.Http.Clients.Social
{
    public class MessagingApiClient : BaseApiClient, IMessagingApiClient
    {
        /// <summary>
        /// Public constant, so callers can read it without an instance of the client.
        /// </summary>
        public const string ApiSuffix = "messagingapi";

        /// <summary>
        /// The Accept header goes into the client's default headers, so it rides on every request
        /// made through that HttpClient, not just on requests from this class. The null-conditional
        /// means a null client gets no header instead of throwing here. Default headers append on
        /// Add, so building two of these clients over the same HttpClient leaves two
        /// application/json entries.
        /// </summary>
        public MessagingApiClient(HttpClient httpClient)
        : base(httpClient)
        {
            this.HttpClient?.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }

        /// <summary>
        /// The id is joined straight onto the path. A null profileToReportId concatenates as an
        /// empty string, giving "Safeguarding/ReportUser/", and the value 42 gives
        /// "Safeguarding/ReportUser/42". The message string is the POST body, and no response is
        /// read.
        /// </summary>
        public async Task ReportUser(
            string reportMessage,
            int? profileToReportId = null,
            CancellationToken? cancellationToken = default)
        {
            await PostAsync(
                    path: "Safeguarding/ReportUser/" + profileToReportId,
                    reportMessage,
                    cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// All three identifiers go in the query string while the message is the body.
        /// abuseReportType.ToString() sends the enum member's name, not its number, so renaming a
        /// member of AbuseReportType changes what the server receives.
        /// </summary>
        public async Task ReportPost(
            string reportMessage,
            int profileToReportId,
            int postId,
            AbuseReportType abuseReportType,
            CancellationToken? cancellationToken = default)
        {
            await PostAsync(path: "Safeguarding/ReportPost",
                    reportMessage,
                    cancellationToken,
                    queryStringParameters: new Dictionary<string, string>
                    {
                        { "abuserId", profileToReportId.ToString() },
                        { "postId", postId.ToString() },
                        { "abuseReportType", abuseReportType.ToString() }
                    })
               .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Unlike the two report methods, this one reads the POST response back as a
        /// NewThreadCreationDto, with the message string as the request body.
        /// </summary>
        public async Task<NewThreadCreationDto> ContactStaff(string reportMessage, CancellationToken? cancellationToken = default)
        {
            return await PostAsync<string, NewThreadCreationDto>(
                        path: "Safeguarding/ContactStaff",
                        data: reportMessage,
                        cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: false)
                ;
        }

        /// <summary>
        /// The thread comes from a GET with no body or parameters, and the response is read as a
        /// NewThreadCreationDto.
        /// </summary>
        public async Task<NewThreadCreationDto> CreateAnonymousThread(CancellationToken? cancellationToken = default)
        {
            return await GetAsync<NewThreadCreationDto>(
                        "instantmessagethreads/getanonymousthread",
                        cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Sends the message as a PUT body with the thread id in the query string. It reads no
        /// response, unlike SendMessage, which returns the stored InstantMessage.
        /// </summary>
        public async Task SendAnonymousMessage(int messageThreadId, InstantMessage instantMessage, CancellationToken? cancellationToken = default)
        {
            await PutAsync<InstantMessage>(
                        "instantmessagethreads/putanonymousmessage",
                        instantMessage,
                        cancellationToken,
                        queryStringParameters: new Dictionary<string, string>
                        {
                            { "messagethreadid", messageThreadId.ToString() }
                        })
                    .ConfigureAwait(continueOnCapturedContext: false)
                ;
        }

        /// <summary>
        /// Same shape as SendAnonymousMessage, but with an image payload and its own endpoint, and
        /// no response is read.
        /// </summary>
        public async Task SendAnonymousImageMessage(int messageThreadId, MessageImage messageImage, CancellationToken? cancellationToken = default)
        {
           await PutAsync(
                        "instantmessagethreads/putanonymousimagemessage",
                        messageImage,
                        cancellationToken,
                        queryStringParameters: new Dictionary<string, string>
                        {
                            { "messagethreadid", messageThreadId.ToString() }
                        })
                    .ConfigureAwait(continueOnCapturedContext: false)
                ;
        }

        /// <summary>
        /// The arguments go into the query under different names: skip is sent as pageNumber and
        /// take as pageSize. With the defaults, the request carries pageNumber=0 and pageSize=20.
        /// </summary>
        public async Task<List<InboxMessageThreadDto>> GetMessageThreads(
            int skip = 0, int take = 20,
            CancellationToken? cancellationToken = default)
        {
            return await GetAsync<List<InboxMessageThreadDto>>(
                        "InboxMessageThreads/GetMessageThreads",
                        cancellationToken,
                        queryStringParameters: new Dictionary<string, string>
                        {
                            { "pageNumber", skip.ToString() },
                            { "pageSize", take.ToString() }
                        })
                    .ConfigureAwait(continueOnCapturedContext: false)
                ;
        }

        /// <summary>
        /// Unlike GetMessageThreads, skip and take keep their own names in the query, and neither
        /// has a default here.
        /// </summary>
        public async Task<List<UserProfileSummary>> GetParticipants(
            int messageThreadId, int skip, int take,
            CancellationToken? cancellationToken = default)
        {
            return await GetAsync<List<UserProfileSummary>>(
                        "MessageParticipants",
                        cancellationToken,
                        queryStringParameters: new Dictionary<string, string>
                        {
                            { "messagethreadid", messageThreadId.ToString() },
                            { "skip", skip.ToString() },
                            { "take", take.ToString() }
                        })
                    .ConfigureAwait(continueOnCapturedContext: false)
                ;
        }

        /// <summary>
        /// Asks for a summary object for one thread rather than the paged list that GetParticipants
        /// returns.
        /// </summary>
        public async Task<ParticipantsInThreadSummaryDto> GetThreadParticipantsSummary(int messageThreadId, CancellationToken? cancellationToken = default)
        {
            return await GetAsync<ParticipantsInThreadSummaryDto>(
                        "MessageParticipants/ThreadParticipantsSummary",
                        cancellationToken,
                        queryStringParameters: new Dictionary<string, string>
                        {
                            { "messagethreadid", messageThreadId.ToString() }
                        })
                    .ConfigureAwait(continueOnCapturedContext: false)
                ;
        }

        /// <summary>
        /// numberOfMessages is passed through unchanged, so how many messages come back is up to
        /// the server's handling of that value.
        /// </summary>
        public async Task<InstantMessageThreadSummary> GetMessageThread(int messageThreadId, int numberOfMessages, CancellationToken? cancellationToken = default)
        {
            return await GetAsync<InstantMessageThreadSummary>(
                        "instantmessagethreads/get",
                        cancellationToken,
                        queryStringParameters: new Dictionary<string, string>
                        {
                            { "messagethreadid", messageThreadId.ToString() },
                            { "numberofmessages", numberOfMessages.ToString() }
                        })
                    .ConfigureAwait(continueOnCapturedContext: false)
                ;
        }

        /// <summary>
        /// Pages backwards from oldestMessageId. A caller would normally pass the id of the oldest
        /// message it already holds, taken from a GetMessageThread or an earlier GetOlderMessages
        /// result.
        /// </summary>
        public async Task<InstantMessageThreadSummary> GetOlderMessages(int messageThreadId, int oldestMessageId, int numberOfMessages, CancellationToken? cancellationToken = default)
        {
            return await GetAsync<InstantMessageThreadSummary>(
                        "instantmessagethreads/getoldermessages",
                        cancellationToken,
                        queryStringParameters: new Dictionary<string, string>
                        {
                            { "messagethreadid", messageThreadId.ToString() },
                            { "oldestmessageid", oldestMessageId.ToString() },
                            { "numberofmessages", numberOfMessages.ToString() }
                        })
                    .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// PUT with the message as the body and the thread id in the query. The response is read
        /// back as an InstantMessage and returned.
        /// </summary>
        public async Task<InstantMessage> SendMessage(int messageThreadId, InstantMessage instantMessage, CancellationToken? cancellationToken = default)
        {
            return await PutAsync<InstantMessage, InstantMessage>(
                        "instantmessagethreads/putmessage",
                        instantMessage,
                        cancellationToken,
                        queryStringParameters: new Dictionary<string, string>
                        {
                            { "messagethreadid", messageThreadId.ToString() }
                        })
                    .ConfigureAwait(continueOnCapturedContext: false)
                ;
        }

        /// <summary>
        /// Sends a MessageImage but reads the response as an InstantMessage, so the caller gets
        /// back the message built around the image.
        /// </summary>
        public async Task<InstantMessage> SendImageMessage(int messageThreadId, MessageImage messageImage, CancellationToken? cancellationToken = default)
        {
            return await PutAsync<MessageImage, InstantMessage>(
                        "instantmessagethreads/putimagemessage",
                        messageImage,
                        cancellationToken,
                        queryStringParameters: new Dictionary<string, string>
                        {
                            { "messagethreadid", messageThreadId.ToString() }
                        })
                    .ConfigureAwait(continueOnCapturedContext: false)
                ;
        }

        /// <summary>
        /// The thread is created with a PUT whose body is the request DTO, and nothing goes in the
        /// query string. The reply is read as a NewThreadCreationDto.
        /// </summary>
        public async Task<NewThreadCreationDto> CreateThread(NewThreadCreationRequestDto newThreadCreationRequest,
            CancellationToken? cancellationToken = default)
        {
            return await PutAsync<NewThreadCreationRequestDto, NewThreadCreationDto>(
                        "instantmessagethreads/put",
                        newThreadCreationRequest,
                        cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: false)
                ;
        }

        /// <summary>
        /// The body is the null literal. The new title and the thread id travel only in the query
        /// string, and the typed response is awaited but thrown away.
        /// </summary>
        public async Task ChangeMessageThreadTitle(string newTitle, int messageThreadId, CancellationToken? cancellationToken = default)
        {
            await PutAsync<MessageImage, InstantMessage>(
                        "instantmessagethreads/changetitle",
                        null,
                        cancellationToken,
                        queryStringParameters: new Dictionary<string, string>
                        {
                            { "messagethreadid", messageThreadId.ToString() },
                            { "newtitle", newTitle }
                        })
                    .ConfigureAwait(continueOnCapturedContext: false)
                ;
        }
        
        /// <summary>
        /// Marks the thread as read with a GET whose response is not read, so nothing comes back to
        /// the caller.
        /// </summary>
        public async Task MessageHasBeenRead(int messageThreadId, CancellationToken? cancellationToken = default)
        {
            await GetAsync(
                    "instantmessagethreads/read",
                    cancellationToken,
                    queryStringParameters: new Dictionary<string, string>
                    {
                        { "messagethreadid", messageThreadId.ToString() }
                    })
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// The thread id is part of the path, while the message id goes in the query. For example,
        /// threadId 7 and messageId 12 give path InstantMessageRead/7 with messageId=12.
        /// </summary>
        public async Task<InstantMessageDetailsDto> GetInstantMessageDetails(int threadId, int messageId, CancellationToken? cancellationToken = default)
        {
            return await GetAsync<InstantMessageDetailsDto>(
                        path: $"InstantMessageRead/{threadId}",
                        cancellationToken,
                        queryStringParameters: new Dictionary<string, string>
                        {
                            {"messageId", messageId.ToString()}
                        })
                    .ConfigureAwait(continueOnCapturedContext: false)
                ;
        }

        /// <summary>
        /// Archiving is sent as an HTTP DELETE with the thread id in the path, and there is no body
        /// and no result.
        /// </summary>
        public async Task ArchiveMessageThread(int threadId, CancellationToken? cancellationToken = default)
        {
            await DeleteAsync($"InstantMessageThreads/ArchiveMessageThread/{threadId}", cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// The four access methods below share one shape: a PUT to an instantmessagethreadaccess
        /// endpoint with the request DTO as the body, and no response read.
        /// </summary>
        public async Task AddParticipants(AddMessageThreadParticipantsRequestDto requestDto, CancellationToken? cancellationToken = default)
        {
            await PutAsync("instantmessagethreadaccess/add", requestDto, cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Removal also uses PUT, not DELETE, with the DTO identifying the participant.
        /// </summary>
        public async Task RemoveParticipant(RemoveMessageThreadParticipantRequestDto requestDto, CancellationToken? cancellationToken = default)
        {
            await PutAsync("instantmessagethreadaccess/delete", requestDto, cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task AddThreadAdmins(AddMessageThreadAdminsRequestDto requestDto, CancellationToken? cancellationToken = default)
        {
            await PutAsync("instantmessagethreadaccess/assignadmins", requestDto, cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Like RemoveParticipant, this uses PUT with the DTO as the body.
        /// </summary>
        public async Task RemoveMessageAdmin(RemoveMessageThreadAdminRequestDto requestDto, CancellationToken? cancellationToken = default)
        {
            await PutAsync("instantmessagethreadaccess/unassignadmin", requestDto, cancellationToken)
                .ConfigureAwait(continueOnCapturedContext: false);
        }
    }
}
