/*
 * Maps each social operation (abuse reports, admin moderation, connections, customers, groups,
 * pages, profile feeds, the main timeline and users) to one REST call through the base class
 * helpers GetAsync, PostAsync, PutAsync, DeleteAsync and ProcessRequest. Most methods build a
 * relative path, an optional dictionary of query values and an optional body, then await one
 * helper and return its deserialised result. The class declares no fields, so nothing is held
 * between calls besides the HttpClient kept by the base class. The constructor adds a JSON Accept
 * header to that client. After that, methods can be called in any order, except that attachment
 * calls take the id of a post or comment made by an earlier call. Values become query text through
 * ToString, so enums cast to int are sent as numbers and others as names, bools as True or False,
 * and absent nullables as an empty string or a null value, depending on the operator used.
 */
using Loop.Core.Common.Enums;
using Loop.Core.Customers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Dto.Enum;
using Loop.Core.Users;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Http.Clients.Social
{
    /// <summary>
    /// The main API for communicating with the social api
    /// </summary>
    public class SocialApiClient : BaseApiClient, ISocialApiClient
    {
        #region CTOR
        /// <summary>
        /// The constructor for the main API client for social aspects of the system.
        /// </summary>
        public SocialApiClient(HttpClient httpClient) : base(httpClient)
        {
            // The Accept header is added to the HttpClient that is passed in, so it applies to
            // every request sent through that client, not only to this instance's requests. Adding
            // to the header collection appends, so building two SocialApiClient instances on one
            // HttpClient lists application/json twice. The null-conditional lets construction
            // succeed when the base class exposes no client.
            HttpClient?.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
        }
        #endregion

        /// <summary>
        /// Public constant for callers composing addresses. No request in this class reads it.
        /// </summary>
        public const string ApiSuffix = "api";

        #region Abuse reporting
        /// <summary>
        /// Fetches an AbuseReportingDescriptionDto for one group post. The id is the only query
        /// value, and the response body is deserialised by the base GetAsync into the returned DTO.
        /// </summary>
        public async Task<AbuseReportingDescriptionDto> GetGroupPostReportDescription(int groupPostId, CancellationToken? cancellationToken = null)
        {
            // Each kind of reported content has its own endpoint and its own query key. Keys must
            // match exactly what the endpoint reads, so copying a block to another kind needs both
            // changed.
            var parameters = new Dictionary<string, string>
            {
                { "grouppostid", groupPostId.ToString() }
            };
            // ConfigureAwait(false) stops the continuation from resuming on the caller's
            // synchronisation context. This avoids deadlocks when a UI caller blocks on the task.
            return await GetAsync<AbuseReportingDescriptionDto>("abusereportdescriptions/grouppost", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Same pattern as the group post lookup, keyed by profilepostid against the profilepost
        /// endpoint.
        /// </summary>
        public async Task<AbuseReportingDescriptionDto> GetProfilePostReportDescription(int profilePostId, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "profilepostid", profilePostId.ToString() }
            };
            return await GetAsync<AbuseReportingDescriptionDto>("abusereportdescriptions/profilepost", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// The comment id is sent under the plain key postid, whereas the page comment variant
        /// names its key pagepostcommentid. Changing the key name here affects only this one
        /// request.
        /// </summary>
        public async Task<AbuseReportingDescriptionDto> GetProfilePostCommentReportDescription(int profilePostCommentId, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "postid", profilePostCommentId.ToString() }
            };
            return await GetAsync<AbuseReportingDescriptionDto>("abusereportdescriptions/profilepostcomment", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Page posts use the key pagepostid and the pagepost endpoint. Nothing checks the id on
        /// this side, so zero or a negative number is formatted and sent as given.
        /// </summary>
        public async Task<AbuseReportingDescriptionDto> GetPagePostReportDescription(int pagePostId, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "pagepostid", pagePostId.ToString() }
            };
            return await GetAsync<AbuseReportingDescriptionDto>("abusereportdescriptions/pagepost", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Page post comments are the only kind here whose query key names the comment itself,
        /// pagepostcommentid.
        /// </summary>
        public async Task<AbuseReportingDescriptionDto> GetPagePostCommentReportDescription(int pagePostCommentId, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "pagepostcommentid", pagePostCommentId.ToString() }
            };
            return await GetAsync<AbuseReportingDescriptionDto>("abusereportdescriptions/pagepostcomment", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// The comment id is sent under grouppostid, the same key that
        /// GetGroupPostReportDescription uses. Only the final path segment, grouppostcomment,
        /// differs between the two requests.
        /// </summary>
        public async Task<AbuseReportingDescriptionDto> GetGroupPostCommentReportDescription(int groupPostCommentId, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "grouppostid", groupPostCommentId.ToString() }
            };
            return await GetAsync<AbuseReportingDescriptionDto>("abusereportdescriptions/grouppostcomment", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Reports about a user rather than a piece of content send the reported user's id under
        /// abuseruserid to the userreport endpoint.
        /// </summary>
        public async Task<AbuseReportingDescriptionDto> GetUserDescription(int abuserId, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "abuseruserid", abuserId.ToString() }
            };
            return await GetAsync<AbuseReportingDescriptionDto>("abusereportdescriptions/userreport", cancellationToken, parameters).ConfigureAwait(false);
        }
        #endregion

        #region Admin Specific Task
        /// <summary>
        /// Admin lookup of one group post. The post id goes in the path after a fixed -1 segment,
        /// and no query dictionary is built.
        /// </summary>
        public async Task<GroupPostDetailsDto> AdminGetGroupPostDetails(int postId, CancellationToken? cancellationToken = null)
            => await GetAsync<GroupPostDetailsDto>($"SafeguardingGroups/GetGroupPostDetails/-1/{postId}", cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Although the parameter is named startFromCommentId, its value goes out as skip. Passing
        /// 20, for example, asks for comments after the first twenty rather than after comment 20.
        /// </summary>
        public async Task<GroupPostCommentCollectionDto> AdminGetGroupPostComments(int postId, int startFromCommentId, int numberOfCommentsToTake, int? customerId = -1, CancellationToken? cancellationToken = null)
        {
            // Paging here is by skip and take counts, unlike the other comment lists, which use a
            // comment cursor.
            var parameters = new Dictionary<string, string>
            {
                { "customerId", "-1"},
                { "postId", postId.ToString() },
                { "skip", startFromCommentId.ToString() },
                { "take", numberOfCommentsToTake.ToString() }
            };
            return await GetAsync<GroupPostCommentCollectionDto>("SafeguardingGroups/GetGroupPostComments", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Pages through the users who liked a group post with skip and take. For example, skip 40
        /// with take 20 asks for the third block of twenty. The customerId query value is the fixed
        /// text -1.
        /// </summary>
        public async Task<ProgressivelyLoaded<UserProfileSummary>> AdminGetGroupPostLikesAsync(int postId, int skip, int take, int? customerId = null, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "customerId", "-1" },
                { "skip", skip.ToString() },
                { "take", take.ToString() },
                { "postId", postId.ToString() }
            };
            return await GetAsync<ProgressivelyLoaded<UserProfileSummary>>("SafeguardingGroups/GetGroupPostLikes", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Archiving is a DELETE with the post id in the path after a fixed -1 segment. The method
        /// returns nothing, so no response data reaches the caller.
        /// </summary>
        public async Task AdminArchiveGroupPostAsync(int postId, int? customerId = null, CancellationToken? cancellationToken = null)
            => await DeleteAsync($"SafeguardingGroups/ArchiveGroupPost/-1/{postId}", cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Same DELETE shape as the post archive above, with the comment id as the last path
        /// segment.
        /// </summary>
        public async Task AdminArchiveGroupPostCommentAsync(int commentId, int? customerId = null, CancellationToken? cancellationToken = null)
            => await DeleteAsync($"SafeguardingGroups/ArchiveGroupPostComment/-1/{commentId}", cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// First load of a group's admin timeline. Only the group id and the page size are sent,
        /// with no cursor key at all.
        /// </summary>
        public async Task<GroupTimelineDto> AdminGetGroupTimeline(int groupId, int numberOfPostsToFetch, int? customerId, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "groupId", groupId.ToString() },
                { "take", numberOfPostsToFetch.ToString() }
            };
            return await GetAsync<GroupTimelineDto>("AdminTimeLines/GetGroupAdminTimeline", cancellationToken, parameters).ConfigureAwait(false);
        }


        /// <summary>
        /// Loads further admin timeline posts. Because startFromPostId?.ToString() yields null when
        /// there is no cursor, the dictionary still holds the startFromPostId key on the first
        /// page, with a null value.
        /// </summary>
        public async Task<GroupPostsCollectionDto> AdminGetGroupTimelinePosts(int groupId,
          int numberOfPostsToFetch, int? startFromPostId = null, int? customerId = null, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "groupId", groupId.ToString() },
                { "startFromPostId", startFromPostId?.ToString() },
                { "take", numberOfPostsToFetch.ToString() }
            };
            return await GetAsync<GroupPostsCollectionDto>("AdminTimeLines/GetGroupAdminTimelinePosts", cancellationToken,
                parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches one post of the admin group timeline. The id is sent under groupPostId, not
        /// postId as in most other single-post lookups.
        /// </summary>
        public async Task<GroupPostDto> AdminGetGroupTimelinePost(int postId, int? customerId, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "groupPostId", postId.ToString() }
            };
            return await GetAsync<GroupPostDto>("AdminTimeLines/GetGroupAdminTimelinePost", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// customerId appears twice in this request, once as a path segment before the post id and
        /// once as a query value.
        /// </summary>
        public async Task<UserPagePostDetailsDto> AdminGetPagePostDetailsAsync(int postId, int? customerId, bool? moderatorMode, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "customerId", customerId.ToString() },
                { "moderatorMode", moderatorMode.ToString() }
            };
            // A null customerId formats as an empty string, both in the path segment and in the
            // query value. A null moderatorMode likewise sends an empty value rather than "False".
            return await GetAsync<UserPagePostDetailsDto>($"PagePosts/GetPostDetailsForAdmin/{customerId}/{postId}", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// The customer id is the middle path segment. Interpolating a null int? gives an empty
        /// string, so a null customer with post 15 builds PagePosts/AdminArchivePost//15.
        /// </summary>
        public async Task AdminArchivePagePostAsync(int postId, int? customerId, CancellationToken? cancellationToken = null)
            => await DeleteAsync($"PagePosts/AdminArchivePost/{customerId}/{postId}", cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Same path shape as the admin page post archive, with the comment id in place of the post
        /// id, on the PagePostsComments controller.
        /// </summary>
        public async Task AdminArchivePagePostCommentAsync(int commentId, int? customerId = null, CancellationToken? cancellationToken = null)
            => await DeleteAsync($"PagePostsComments/AdminArchiveComment/{customerId}/{commentId}", cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Sends the same three keys to the same PagePosts/Likes endpoint as GetPostLikesAsync, so
        /// the admin and regular page like lists produce identical requests.
        /// </summary>
        public async Task<ProgressivelyLoaded<UserProfileSummary>> AdminGetPagePostLikesAsync(int postId, int skip, int take, int? customerId = null, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "take", take.ToString() },
                { "skip", skip.ToString() },
                { "postId", postId.ToString() }
            };
            return await GetAsync<ProgressivelyLoaded<UserProfileSummary>>("PagePosts/Likes", cancellationToken, parameters)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Here startFromCommentId is sent under its own name as a cursor, unlike the admin group
        /// comment list, which sends a skip count. moderatorMode goes out as True, False, or empty
        /// when null.
        /// </summary>
        public async Task<UserPagePostCommentCollectionDto> AdminGetPagePostCommentsAsync(int postId, int startFromCommentId, int numberOfCommentsToTake, int? customerId = null, bool? moderatorMode = null, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "customerId", customerId.ToString() },
                { "postId", postId.ToString() },
                { "moderatorMode", moderatorMode.ToString() },
                { "startFromCommentId", startFromCommentId.ToString() },
                { "take", numberOfCommentsToTake.ToString() }
            };
            return await GetAsync<UserPagePostCommentCollectionDto>("PagePostsComments/GetCommentsForAdmin", cancellationToken, parameters).ConfigureAwait(false);
        }


        /// <summary>
        /// take defaults to 0, and that 0 is still sent as the take value rather than being
        /// omitted.
        /// </summary>
        public async Task<UserPageTimeline> AdminGetPageTimelineAsync(int pageId, int? customerId, int take = 0, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "pageId", pageId.ToString() },
                { "customerId", customerId.ToString() },
                { "take", take.ToString() }
            };

            return await GetAsync<UserPageTimeline>("AdminTimelines/GetPageTimeline", cancellationToken, parameters).ConfigureAwait(false);
        }

        public async Task<UserPagePostCollection> AdminGetPageTimelinePostsAsync(int pageId, int? startFromPostId, int numberOfPostsToFetch, int? customerId, CancellationToken? cancellationToken = null)
        {
            // The customer, page and page size are always sent. The cursor is added below only
            // when it is known.
            var parameters = new Dictionary<string, string>
            {
                { "customerId", customerId.ToString() },
                { "pageId", pageId.ToString() },
                { "take", numberOfPostsToFetch.ToString() }
            };
            // The cursor is added only when it has a value, so the first page is requested without
            // any startFromPostId key at all.
            if (startFromPostId.HasValue)
            {
                // Nullable<int>.ToString on a value gives the plain number, so a cursor of 812
                // adds startFromPostId=812.
                parameters.Add("startFromPostId", startFromPostId.ToString());
            }
            return await GetAsync<UserPagePostCollection>("AdminTimelines/GetPageTimelinePosts", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches one admin page timeline post with both ids in the path, customer first. A null
        /// customer therefore leaves an empty segment before the post id.
        /// </summary>
        public async Task<UserPagePostDto> AdminGetPageTimelinePostAsync(int postId, int? customerId, CancellationToken? cancellationToken = null)
            => await GetAsync<UserPagePostDto>($"AdminTimelines/GetPageTimelinePost/{customerId}/{postId}", cancellationToken).ConfigureAwait(false);


        /// <summary>
        /// Admin user search for one customer. The fixed keys are searchterm, skip and customerId,
        /// with no take key, and the options list adds any further filters the caller supplies.
        /// </summary>
        public async Task<ProgressivelyLoaded<UserProfileSummary>> AdminPanelGetUsers(int customerId, IList<KeyValuePair<string, string>> options, int skip = 0, string term = "", CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "searchterm", term },
                { "skip", skip.ToString() },
                { "customerId", customerId.ToString() }
            };
            // Caller options are added after the fixed keys. Dictionary.Add throws
            // ArgumentException on a duplicate key, so an option named "searchterm", "skip" or
            // "customerId" fails before any request is sent. A null options list throws when the
            // foreach starts.
            foreach (var option in options)
            {
                parameters.Add(option.Key, option.Value);
            }
            return await GetAsync<ProgressivelyLoaded<UserProfileSummary>>("adminsearch/getusers", cancellationToken, parameters).ConfigureAwait(false);

        }

        /// <summary>
        /// Admin page search for one customer. The defaults give skip 0, take 20 and an empty
        /// search term, and the empty term is still sent as an empty value.
        /// </summary>
        public async Task<UserPageSummaryCollection> AdminPanelGetPagesForCustomer(int customerId, int skip = 0, int take = 20, string searchTerm = "", CancellationToken? cancellationToken = null )
        {
            var parameters = new Dictionary<string, string>
            {
                { "customerId", customerId.ToString() },
                { "skip", skip.ToString() },
                { "take", take.ToString() },
                { "searchTerm", searchTerm }
            };
            return await GetAsync<UserPageSummaryCollection>($"AdminSearch/GetPages", cancellationToken, parameters)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Same query as AdminPanelGetPagesForCustomer, but against AdminSearch/GetGroups and
        /// deserialised into GroupSummaryCollection.
        /// </summary>
        public async Task<GroupSummaryCollection> AdminPanelGetGroupsForCustomer(int customerId, int skip = 0, int take = 20, string searchTerm = "" , CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "customerId", customerId.ToString() },
                { "skip", skip.ToString() },
                { "take", take.ToString() },
                { "searchTerm", searchTerm }
            };
            return await GetAsync<GroupSummaryCollection>($"AdminSearch/GetGroups", cancellationToken, parameters)
                .ConfigureAwait(false);

        }

        /// <summary>
        /// The server's CommandResponse is returned unchanged. This method does not inspect it, so
        /// callers read the outcome from it themselves.
        /// </summary>
        public async Task<CommandResponse> AdminBlockUser(int customerId, int userId, CancellationToken? cancellationToken = null)
        {
            // The user id is sent as the POST body, and the acting customer goes in the query.
            var parameters = new Dictionary<string, string>
            {
                { "customerId", customerId.ToString() }
            };
            return await PostAsync<int, CommandResponse>("adminblockusers/blockuser", userId, cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Mirror of AdminBlockUser on the unblockuser endpoint. Blocking and later unblocking the
        /// same user are two independent requests, and no state is kept here between them.
        /// </summary>
        public async Task<CommandResponse> AdminUnblockUser(int customerId, int userId, CancellationToken? cancellationToken = null)
        {
            // The body holds the user id and the query holds the customer.
            var parameters = new Dictionary<string, string>
            {
                { "customerId", customerId.ToString() }
            };
            return await PostAsync<int, CommandResponse>("adminblockusers/unblockuser", userId, cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Adds one user to the abuse report team under the given customer, using the same body and
        /// query shape as the other adminuserroles calls.
        /// </summary>
        public async Task<CommandResponse> AdminPanelAddAbuseReportTeamMember(int customerId, int userId, CancellationToken? cancellationToken = null)
        {
            // The user id goes in the body and the customer in the query.
            var parameters = new Dictionary<string, string>
            {
                { "customerId", customerId.ToString() }
            };
            return await PostAsync<int, CommandResponse>("adminuserroles/AddAbuseReportTeamMember", userId, cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// List form of the single abuse team add. An empty list is posted as it is, because
        /// nothing here checks the count.
        /// </summary>
        public async Task<CommandResponse> AdminPanelAddAbuseReportTeamMemberList(int customerId, IList<int> userId, CancellationToken? cancellationToken = null)
        {
            // The whole id list is the body, so any number of users are added in one call.
            var parameters = new Dictionary<string, string>
            {
                { "customerId", customerId.ToString() }
            };
            return await PostAsync<IList<int>, CommandResponse>("adminuserroles/AddAbuseReportTeamMemberList", userId, cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Counterpart of AdminPanelAddAbuseReportTeamMember. The body and query are the same and
        /// only the endpoint name differs.
        /// </summary>
        public async Task<CommandResponse> AdminPanelRemoveAbuseReportTeamMember(int customerId, int userId, CancellationToken? cancellationToken = null)
        {
            // The body holds the user id and the query holds the customer.
            var parameters = new Dictionary<string, string>
            {
                { "customerId", customerId.ToString() }
            };
            return await PostAsync<int, CommandResponse>("adminuserroles/RemoveAbuseReportTeamMember", userId, cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Adds one admin for the given customer through adminuserroles/AddAdmin, returning the
        /// server's CommandResponse.
        /// </summary>
        public async Task<CommandResponse> AdminPanelAddAdmin(int customerId, int userId, CancellationToken? cancellationToken = null)
        {
            // The body holds the user id and the query holds the customer.
            var parameters = new Dictionary<string, string>
            {
                { "customerId", customerId.ToString() }
            };
            return await PostAsync<int, CommandResponse>("adminuserroles/AddAdmin", userId, cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// List form of AdminPanelAddAdmin. The parameter is userIds here but userId in the abuse
        /// team list variant, while both send an IList&lt;int&gt; body.
        /// </summary>
        public async Task<CommandResponse> AdminPanelAddAdminList(int customerId, IList<int> userIds, CancellationToken? cancellationToken = null)
        {
            // The whole list is the body, so all the users are added in one request.
            var parameters = new Dictionary<string, string>
            {
                { "customerId", customerId.ToString() }
            };
            return await PostAsync<IList<int>, CommandResponse>("adminuserroles/AddAdminList", userIds, cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Counterpart of AdminPanelAddAdmin on the RemoveAdmin endpoint, with the same body and
        /// query shape.
        /// </summary>
        public async Task<CommandResponse> AdminPanelRemoveAdmin(int customerId, int userId, CancellationToken? cancellationToken = null)
        {
            // The body holds the user id and the query holds the customer.
            var parameters = new Dictionary<string, string>
            {
                { "customerId", customerId.ToString() }
            };
            return await PostAsync<int, CommandResponse>("adminuserroles/RemoveAdmin", userId, cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Admin profile post lookup with the customer and post ids in the path, customer first,
        /// and no query values.
        /// </summary>
        public async Task<ProfilePostDetailsDto> AdminGetProfilePostDetailsAsync(int postId, int? customerId, CancellationToken? cancellationToken = null)
            => await GetAsync<ProfilePostDetailsDto>($"ProfilePosts/GetProfilePostDetailsForAdmin/{customerId}/{postId}", cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// The admin archive of a profile post calls the AdminDeleteProfilePost endpoint with
        /// DELETE, putting the customer segment before the post id.
        /// </summary>
        public async Task AdminArchiveProfilePostAsync(int postId, int? customerId, CancellationToken? cancellationToken = null)
            => await DeleteAsync($"ProfilePosts/AdminDeleteProfilePost/{customerId}/{postId}", cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Comment removal uses a different controller, ProfileUserPostComments, from the profile
        /// post archive above.
        /// </summary>
        public async Task AdminArchiveProfilePostCommentAsync(int commentId, int? customerId = null, CancellationToken? cancellationToken = null)
            => await DeleteAsync($"ProfileUserPostComments/AdminRemoveProfileUserPostComment/{customerId}/{commentId}", cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Comments are paged by a startFromCommentId cursor and take, with the customer sent in
        /// the query.
        /// </summary>
        public async Task<ProfilePostCommentCollectionDto> AdminGetProfilePostCommentsAsync(int postId, int startFromCommentId, int numberOfCommentsToTake, int? customerId = null, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "customerId", customerId.ToString() },
                { "postId", postId.ToString() },
                { "startFromCommentId", startFromCommentId.ToString() },
                { "take", numberOfCommentsToTake.ToString() }
            };
            return await GetAsync<ProfilePostCommentCollectionDto>($"ProfileUserPostComments/GetCommentsForAdmin", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// customerId?.ToString() stores a null value when no customer is given. In contrast,
        /// customerId.ToString() as used in other admin methods gives an empty string.
        /// </summary>
        public async Task<ProfileFeedTimelineDto> AdminGetProfileTimeline(int userId, int numberOfPostsToFetch, int? customerId,
            CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>()
            {
                { "customerId", customerId?.ToString() },
                { "profileId", userId.ToString() },
                { "take", numberOfPostsToFetch.ToString() }
            };
            return await GetAsync<ProfileFeedTimelineDto>("admintimelines/getprofiletimeline", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// The cursor key is spelt startfrompostId here. A null oldestPostPostId leaves a null
        /// value in the dictionary, while a null customerId becomes an empty string through
        /// Nullable.ToString.
        /// </summary>
        public async Task<ProfilePostsCollection> AdminGetProfileTimelinePosts(int userId, int numberOfPostsToFetch, int? oldestPostPostId, 
            int? customerId, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "profileId", userId.ToString() },
                { "take", numberOfPostsToFetch.ToString() },
                { "startfrompostId", oldestPostPostId?.ToString() },
                { "customerId", customerId.ToString() }
            };

            return await GetAsync<ProfilePostsCollection>("admintimelines/getprofiletimelineposts", cancellationToken,
                parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches a single admin profile post with both ids in the query rather than in the path.
        /// </summary>
        public async Task<ProfilePostDto> AdminGetProfileFeedPost(int postId, int? customerId,
            CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "customerId", customerId.ToString() },
                { "postId", postId.ToString() }
            };

            return await GetAsync<ProfilePostDto>("admintimelines/getprofiletimelinepost", cancellationToken,
                parameters).ConfigureAwait(false);
        }
        #endregion

        #region Connections

        /// <summary>
        /// Pairs with RejectConnection, and the two differ only in the endpoint name. The method
        /// returns nothing.
        /// </summary>
        public async Task AcceptConnection(int profileId, CancellationToken? cancellationToken = null)
        {
            // No body or query is sent, and the profile id in the path identifies the request.
            await PutAsync<object>($"Connection/AcceptConnection/{profileId}", null, cancellationToken).ConfigureAwait(false);
        }

        public async Task RejectConnection(int profileId, CancellationToken? cancellationToken = null)
        {
            // No body or query is sent, and the profile id in the path identifies the request.
            await PutAsync<object>($"Connection/RejectConnection/{profileId}", null, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// The status enum is cast to int, so the query carries its number, not its name. For
        /// example, a member with value 2 is sent as status=2.
        /// </summary>
        public async Task<List<ApiConnection>> GetConnectionsAsync(ConnectionStatus status, int pageNumber = 0, int take = 20, string startsWith = "", CancellationToken? cancellationToken = null)
        {
            // pageNumber and take are sent as pageNumber and pageSize. An empty startsWith is
            // still sent as an empty value.
            var parameters = new Dictionary<string, string>
            {
                { "status", ((int) status).ToString() },
                { "pageNumber", pageNumber.ToString() },
                { "pageSize", take.ToString() },
                { "startsWith", startsWith }
            };
            return await GetAsync<List<ApiConnection>>("Connection", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// The path takes a profile id, whereas UpdateConnectionStatusAsync identifies its target
        /// by a connection id.
        /// </summary>
        public async Task RemoveConnectionAsync(int profileId, CancellationToken? cancellationToken = null)
            => await DeleteAsync($"Connection/DeleteConnection/{profileId}", cancellationToken).ConfigureAwait(false);

        public async Task<ApiConnection> UpdateConnectionStatusAsync(int connectionId, ConnectionStatus newStatus, CancellationToken? cancellationToken = null)
        {
            // The new status goes in the body as the decimal string of the enum's integer value,
            // not as its name.
            return await PostAsync<string, ApiConnection>($"Connection/UpdateConnection/{connectionId}", ((int) newStatus).ToString(), cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// The status is always ConnectionStatus.Connected, cast to its integer, so the caller
        /// chooses only the name prefix and the paging.
        /// </summary>
        public async Task<List<ApiConnection>> SearchConnectionsAsync(string startsWith, int pageNumber = 0, int take = 20, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "status", ((int) ConnectionStatus.Connected).ToString() },
                { "pageNumber", pageNumber.ToString() },
                { "pageSize", take.ToString() },
                { "startsWith", startsWith }
            };
            return await GetAsync<List<ApiConnection>>("Connection", cancellationToken, parameters).ConfigureAwait(false);
        }

        public async Task<List<ApiConnection>> GetProfileConnectionsAsync(int profileId, int pageNumber = 0, int take = 20, string startsWith = "", CancellationToken? cancellationToken = null)
        {
            // There is no status filter, and the profile id is in the path.
            var parameters = new Dictionary<string, string>
            {
                { "pageNumber", pageNumber.ToString() },
                { "pageSize", take.ToString() },
                { "startsWith", startsWith }
            };
            return await GetAsync<List<ApiConnection>>($"Connection/GetConnectionsForProfile/{profileId}", cancellationToken, parameters).ConfigureAwait(false);
        }

        public async Task<List<ApiConnection>> GetAllProfileConnectionsAsync(int profileId, int pageNumber = 0, int take = 20, string startsWith = "", CancellationToken? cancellationToken = null)
        {
            // The same paging as GetProfileConnectionsAsync, but against the endpoint for all
            // connections.
            var parameters = new Dictionary<string, string>
            {
                { "pageNumber", pageNumber.ToString() },
                { "pageSize", take.ToString() },
                { "startsWith", startsWith }
            };
            return await GetAsync<List<ApiConnection>>($"Connection/GetAllConnectionsForProfile/{profileId}", cancellationToken, parameters).ConfigureAwait(false);
        }

        #endregion

        #region Customer

        /// <summary>
        /// Fetches the customer list with no path or query values, returning whatever GetAsync
        /// deserialises from the response.
        /// </summary>
        public async Task<IEnumerable<Customer>> GetCustomersAsync(CancellationToken? cancellationToken = null)
            => await GetAsync<IEnumerable<Customer>>("customers", cancellationToken).ConfigureAwait(false);

        #endregion

        #region Email
        /// <summary>
        /// Unlike most methods here, the token is not optional. The POST has a null body, so the
        /// endpoint alone names the action.
        /// </summary>
        public async Task<SendVerificationEmailResponse> ResendVerificationEmail(CancellationToken cancellationToken)
            => await PostAsync<object, SendVerificationEmailResponse>("RegistrationVerifications/VerificationEmails", null, cancellationToken).ConfigureAwait(false);

        #endregion

        #region Group Methods
        /// <summary>
        /// Members are paged with skip and take, with the group id under the lower-case key
        /// groupid.
        /// </summary>
        public async Task<List<UserProfileSummary>> GetGroupMembers(int id, int skip, int take, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "groupid", id.ToString() },
                { "skip", skip.ToString() },
                { "take", take.ToString() }
            };

            return await GetAsync<List<UserProfileSummary>>("GroupMembership", cancellationToken,
                parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches one group by id in the path, with no query values.
        /// </summary>
        public async Task<ApiGroup> GetGroup(int groupId, CancellationToken? cancellationToken = null)
            => await GetAsync<ApiGroup>($"Groups/GetGroup/{groupId}", cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// sortOption.AttachmentSortBy.Value is read while the dictionary is built, so a null
        /// sortOption throws NullReferenceException before any request is sent.
        /// </summary>
        public async Task<List<PostedFile>> GetGroupFiles(int groupId, int skip, int take, SortOption sortOption, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                {"groupid", groupId.ToString()},
                {"skip", skip.ToString()},
                {"take", take.ToString()},
                {"sortby", sortOption.AttachmentSortBy.Value},
                {"sortorder", sortOption.AttachmentSortOrder.ToString()}
            };
            return await GetAsync<List<PostedFile>>("GroupAttachments/GetFiles", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Same query as GetGroupFiles, but against GetImages and read as PostedImage items.
        /// </summary>
        public async Task<List<PostedImage>> GetGroupImages(int groupId, int skip, int take, SortOption sortOption, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                {"groupid", groupId.ToString()},
                {"skip", skip.ToString()},
                {"take", take.ToString()},
                {"sortby", sortOption.AttachmentSortBy.Value},
                {"sortorder", sortOption.AttachmentSortOrder.ToString()}
            };
            return await GetAsync<List<PostedImage>>("GroupAttachments/GetImages", cancellationToken, parameters).ConfigureAwait(false);
        }


        /// <summary>
        /// The group id goes in the path and the profile id is the PUT body. The bool in the
        /// response is returned unchanged.
        /// </summary>
        public async Task<bool> AddGroupAdminToGroupTaskAsync(int groupId, int profileId, CancellationToken? cancellationToken = null)
            => await PutAsync<int, bool>($"Groups/AddGroupAdmin/{groupId}", profileId, cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Sends every admin id in one POST. An empty list is still posted, because nothing here
        /// checks the count.
        /// </summary>
        public async Task<bool> InviteAdminsToGroupAsync(int groupId, IList<int> adminIds, CancellationToken? cancellationToken = null)
        {
            var args = new AddMembersToGroupDto
            {
                GroupId = groupId,
                MemberIds = adminIds
            };
            // Admin invitations reuse AddMembersToGroupDto, with the ids in MemberIds.
            return await PostAsync<AddMembersToGroupDto, bool>("Groups/SendGroupInvitesForAdmins", args, cancellationToken).ConfigureAwait(false);
        }

        public async Task<bool> InviteMembersToGroupAsync(int groupId, IList<int> userIds, CancellationToken? cancellationToken = null)
        {
            var args = new AddMembersToGroupDto
            {
                GroupId = groupId,
                MemberIds = userIds
            };
            // All invitations go in one POST, carrying the group id and every user id.
            return await PostAsync<AddMembersToGroupDto, bool>("Groups/SendGroupInvites", args, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Single-invite variant. It sends a PUT with the group in the path and the profile id as
        /// the body, instead of the list POST used by InviteMembersToGroupAsync.
        /// </summary>
        public async Task<bool> InviteUserToGroupTaskAsync(int groupId, int profileId, CancellationToken? cancellationToken = null)
            => await PutAsync<int, bool>($"Groups/SendGroupInvite/{groupId}", profileId, cancellationToken).ConfigureAwait(false);

        public async Task RemoveGroupMember(int groupId, int memberId, bool adminShouldStayAsMember = false, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "adminShouldStayAsMember", adminShouldStayAsMember.ToString() }
            };
            // The member id is the request body, and the admin flag goes in the query as "True" or
            // "False".
            await PutAsync(
                $"Groups/RemoveGroupMember/{groupId}", memberId, cancellationToken, parameters).ConfigureAwait(false);
        }

        public async Task<ApiComment> PostComment(int postId, NewGroupPostCommentDto newCommentRequestDto, CancellationToken? cancellationToken = null)
        {
            // The comment starts with an empty image list. Images are added by separate calls to
            // AddAttachmentToCommentAsync once the comment exists and has an id.
            var commentUpdate = new ApiCommentUpdate
            {
                Content = newCommentRequestDto.BodyText,
                AttachedImages = new List<AttachedImage>(),
                ParentPostID = postId
            };
            // Delegates to MakeGroupCommentAsync, so group comments go to the same "GroupComments"
            // endpoint whichever way they are created.
            return await MakeGroupCommentAsync(commentUpdate, cancellationToken);
        }

        /// <summary>
        /// Fetches one group comment. All three values go in the query, with moderatorMode sent as
        /// True or False.
        /// </summary>
        public async Task<GroupPostCommentDto> GetComment(int commentId, int customerId, bool moderatorMode, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>()
            {
                { "commentId", commentId.ToString() },
                { "customerId", customerId.ToString() },
                { "moderatorMode", moderatorMode.ToString() }
            };

            return await GetAsync<GroupPostCommentDto>("groupcomments/getcomment", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// The post id is the PUT body, not part of the path, so liking and unliking differ only in
        /// the endpoint name.
        /// </summary>
        public async Task LikeGroupPost(int postId, CancellationToken? cancellationToken = null)
            => await PutAsync<int>("GroupPosts/LikeGroupPost", postId, cancellationToken).ConfigureAwait(false);

        public async Task UnlikeGroupPost(int postId, CancellationToken? cancellationToken = null)
            => await PutAsync<int>("GroupPosts/UnlikeGroupPost", postId, cancellationToken).ConfigureAwait(false);

        public async Task<IEnumerable<Insight>> GetGroupInsights(int groupId, int range, CancellationToken? cancellationToken = null)
        {
            // range is passed through as a plain integer.
            var parameters = new Dictionary<string, string>
            {
                {"groupId", groupId.ToString()},
                {"range", range.ToString()}
            };
            return await GetAsync<IEnumerable<Insight>>("groups/getgroupinsights", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns the customer ids the server reports for a group, read as an IList&lt;int&gt;.
        /// </summary>
        public async Task<IList<int>> GetCustomerIdsForGroupAsync(int groupId, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "groupId", groupId.ToString() }
            };
            return await GetAsync<IList<int>>("Groups/GetCustomersForGroup", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Comment likes go through the GroupPosts controller, with the comment id as the PUT body,
        /// the same shape as post likes.
        /// </summary>
        public async Task LikeGroupPostComment(int commentId, CancellationToken? cancellationToken = null)
            => await PutAsync<int>("GroupPosts/LikeGroupPostComment", commentId, cancellationToken).ConfigureAwait(false);

        public async Task UnlikeGroupPostComment(int commentId, CancellationToken? cancellationToken = null)
            => await PutAsync<int>("GroupPosts/UnlikeGroupPostComment", commentId, cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Creates a group post by POSTing the update DTO to the GroupPosts collection path and
        /// returns the created ApiPost.
        /// </summary>
        public async Task<ApiPost> MakeGroupPostAsync(ApiPostUpdate post, CancellationToken? cancellationToken = null)
            => await PostAsync<ApiPostUpdate, ApiPost>("GroupPosts", post, cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Used both directly and by PostComment. The target post comes from the DTO's
        /// ParentPostID, since the path is just GroupComments.
        /// </summary>
        public async Task<ApiComment> MakeGroupCommentAsync(ApiCommentUpdate comment, CancellationToken? cancellationToken = null)
            => await PostAsync<ApiCommentUpdate, ApiComment>("GroupComments", comment, cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// The new password is sent as the raw string body of the PUT, with the group id in the
        /// path.
        /// </summary>
        public async Task ChangeGroupPassword(int groupId, string newPassword, CancellationToken? cancellationToken = null)
            => await PutAsync<string>($"Groups/UpdateGroupPassword/{groupId}", newPassword, cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Same string-body PUT shape as ChangeGroupPassword, on UpdateGroupDisplayName.
        /// </summary>
        public async Task ChangeGroupDisplayName(int groupId, string newDisplayName, CancellationToken? cancellationToken = null)
             => await PutAsync<string>($"Groups/UpdateGroupDisplayName/{groupId}", newDisplayName, cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Rejecting, accepting and leaving each PUT an empty string body with the group id in the
        /// path. Of the three, only AcceptGroupInvite reads a response.
        /// </summary>
        public async Task RejectGroupInvite(int groupId, CancellationToken? cancellationToken = null)
            => await PutAsync<string>($"Groups/RejectInvite/{groupId}", string.Empty, cancellationToken).ConfigureAwait(false);

        public async Task<GroupUserAcceptedDto> AcceptGroupInvite(int groupId, CancellationToken? cancellationToken = null)
            => await PutAsync<string, GroupUserAcceptedDto>($"Groups/AcceptInvite/{groupId}", string.Empty, cancellationToken).ConfigureAwait(false);

        public async Task LeaveGroup(int groupId, CancellationToken? cancellationToken = null)
            => await PutAsync<string>($"Groups/LeaveGroup/{groupId}", string.Empty, cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// The image travels as a base64 string in the body, and the response body is returned as a
        /// string.
        /// </summary>
        public async Task<string> UploadGroupPhoto(int groupId, string base64Image, CancellationToken? cancellationToken = null)
            => await PutAsync<string, string>($"Groups/UpdateGroupPhoto/{groupId}", base64Image, cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Creates a group with a POST of the CreateGroupDto and returns the ApiGroup read from the
        /// response.
        /// </summary>
        public async Task<ApiGroup> CreateNewGroup(CreateGroupDto createGroup, CancellationToken? cancellationToken = null)
            => await PostAsync<CreateGroupDto, ApiGroup>("Groups", createGroup, cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// The value named skip is sent under PageNumber and take under PageSize.
        /// </summary>
        public async Task<List<ApiProfileSummary>> SearchAllUsers(string startsWith, int skip = 0, int take = 20, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                {"filter", startsWith},
                {"PageNumber", skip.ToString()},
                {"PageSize", take.ToString()}
            };
            // The trailing 0 is a fixed path segment. The search text goes out as "filter".
            return await GetAsync<List<ApiProfileSummary>>("Groups/SearchAllUsers/0", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// take defaults to 0 here, not 20 as in SearchAllUsers, and that 0 is sent as PageSize.
        /// </summary>
        public async Task<List<ApiProfileSummary>> SearchGroupMembers(int groupId, string filter, int skip = 0, int take = 0, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                {"groupId", groupId.ToString()},
                {"filter", filter},
                {"PageNumber", skip.ToString()},
                {"PageSize", take.ToString()}
            };
            return await GetAsync<List<ApiProfileSummary>>("Groups/SearchGroupMembers", cancellationToken, parameters).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Sends the same four keys as SearchGroupMembers, against the endpoint whose name includes
        /// admins.
        /// </summary>
        public async Task<List<ApiProfileSummary>> SearchGroupMembersAndAdmins(int groupId, string filter, int skip = 0, int take = 0, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                {"groupId", groupId.ToString()},
                {"filter", filter},
                {"PageNumber", skip.ToString()},
                {"PageSize", take.ToString()}
            };
            return await GetAsync<List<ApiProfileSummary>>("Groups/SearchGroupMembersAndAdmins", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Same four keys again, against the SearchGroupAdmins endpoint.
        /// </summary>
        public async Task<List<ApiProfileSummary>> SearchGroupAdmins(int groupId, string filter, int skip = 0, int take = 0, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                {"groupId", groupId.ToString()},
                {"filter", filter},
                {"PageNumber", skip.ToString()},
                {"PageSize", take.ToString()}
            };
            return await GetAsync<List<ApiProfileSummary>>("Groups/SearchGroupAdmins", cancellationToken, parameters).ConfigureAwait(false);
        }


        /// <summary>
        /// Get a list of users groups
        /// If no statuses are provided GroupMemberShipStatus Member is assumed
        /// </summary>
        /// <param name="statuses"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <param name="startsWith"></param>
        /// <returns></returns>
        public async Task<List<ApiGroup>> GetGroups(int skip = 0, int take = 20, string startsWith = "", CancellationToken? cancellationToken = null,  params GroupMembershipStatus[] statuses)
        {
            // Combines the statuses as bit flags, starting from no status (0) so an empty array
            // still yields a value. For example, passing Member and Invited sends the integer of
            // (Member | Invited) in one "status" parameter. With no statuses at all, the value
            // sent is 0, and nothing else is added on this side.
            var status = statuses.Aggregate(default(GroupMembershipStatus),
                (thisStatus, nextStatus) => thisStatus | nextStatus);
            var parameters = new Dictionary<string, string>
            {
                {"status", ((int) status).ToString()},
                {"startsWith", startsWith},
                {"PageNumber", skip.ToString()},
                {"PageSize", take.ToString()}
            };
            return await GetAsync<List<ApiGroup>>("Groups", cancellationToken, parameters).ConfigureAwait(false);
        }

        public async Task<bool?> JoinGroup(int groupId, string password = "", CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                {"password", password}
            };
            // The body is empty and the password travels in the query. An empty password is still
            // sent as an empty value. The bool response is widened to bool?.
            return await PutAsync<string, bool>($"Groups/JoinGroup/{groupId}", string.Empty, 
                cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// The group id is in the path, and filter, PageNumber and PageSize go in the query.
        /// </summary>
        public async Task<List<ApiProfileSummary>> GetGroupNonMembers(int groupId, int skip = 0, int take = 20, string filter = "", CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "filter", filter },
                { "PageNumber", skip.ToString() },
                { "PageSize", take.ToString() }
            };
            return await GetAsync<List<ApiProfileSummary>>($"Groups/GetNonMembers/{groupId}", cancellationToken, parameters);
        }

        /// <summary>
        /// Same query as GetGroupNonMembers, against GetNonAdmins.
        /// </summary>
        public async Task<List<ApiProfileSummary>> GetGroupNonAdmins(int groupId, int skip = 0, int take = 20, string filter = "", CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "filter", filter },
                { "PageNumber", skip.ToString() },
                { "PageSize", take.ToString() }
            };
            return await GetAsync<List<ApiProfileSummary>>($"Groups/GetNonAdmins/{groupId}", cancellationToken, parameters);
        }


        /// <summary>
        /// C# picks this overload when the image is an AttachedImage, and it targets group posts.
        /// The PostImage overload of the same name targets page posts and returns its bool.
        /// </summary>
        public async Task AddAttachmentToPostAsync(int postId, AttachedImage image, CancellationToken? cancellationToken = null)
        {
            // The bool result is not returned. The call is awaited only so that errors and
            // cancellation propagate.
            await PostAsync<AttachedImage, bool>($"GroupPosts/AddAttachmentToPost/{postId}", image, cancellationToken);
        }

        /// <summary>
        /// AttachedImage overload for group comments. The PostImage overload targets page comments
        /// and returns the bool to the caller.
        /// </summary>
        public async Task AddAttachmentToCommentAsync(int commentId, AttachedImage image, CancellationToken? cancellationToken = null)
        {
            // The result is discarded. The call is awaited only so that errors propagate.
            await PostAsync<AttachedImage, bool>($"GroupComments/AddAttachmentToComment/{commentId}", image, cancellationToken);
        }

        /// <summary>
        /// Deletes a group by calling the ArchiveGroup endpoint with DELETE. The token has no
        /// default, so callers must pass one, or null, explicitly.
        /// </summary>
        public async Task DeleteGroupAsync(int groupId, CancellationToken? cancellationToken)
            => await DeleteAsync($"Groups/ArchiveGroup/{groupId}", cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Non-admin group post details, with only the post id in the path.
        /// </summary>
        public async Task<GroupPostDetailsDto> GetGroupPostDetails(int id, CancellationToken? cancellationToken = null)
            => await GetAsync<GroupPostDetailsDto>($"groupuserposts/getgrouppostdetails/{id}", cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Unlike the admin variant, comments are paged by a startFromCommentId cursor. Here
        /// customerId and moderatorMode are required values sent in the query.
        /// </summary>
        public async Task<GroupPostCommentCollectionDto> GetGroupPostComments(int postId, int startFromCommentId, int numberOfCommentsToTake, int customerId, bool moderatorMode, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>()
            {
                { "postId", postId.ToString()},
                { "startFromCommentId", startFromCommentId.ToString() },
                { "take", numberOfCommentsToTake.ToString() },
                { "customerId", customerId.ToString() },
                { "moderatorMode", moderatorMode.ToString() }
            };

            return await GetAsync<GroupPostCommentCollectionDto>("GroupComments/Get", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// The post id goes under the lower-case key postid, and skip and take page the likers.
        /// </summary>
        public async Task<ProgressivelyLoaded<UserProfileSummary>> GetGroupPostLikesAsync(int postId, int skip, int take, int? customerId = null, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "skip", skip.ToString() },
                { "take", take.ToString() },
                { "postid", postId.ToString() }
            };
            return await GetAsync<ProgressivelyLoaded<UserProfileSummary>>("groupuserposts/likes", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// DELETE of a group post through DeleteGroupPost, with the id in the path and no query
        /// values.
        /// </summary>
        public async Task ArchiveGroupPostAsync(int postId, int? customerId = null, CancellationToken? cancellationToken = null)
            => await DeleteAsync($"GroupPosts/DeleteGroupPost/{postId}", cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Comment deletion lives on the GroupPosts controller, as comment likes do.
        /// </summary>
        public async Task ArchiveGroupPostCommentAsync(int commentId, int? customerId = null, CancellationToken? cancellationToken = null)
            => await DeleteAsync($"GroupPosts/DeleteGroupPostComment/{commentId}", cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// All inputs travel in the DTO body, and no path or query values are added.
        /// </summary>
        public async Task ToggleGroupPostCommentingAsync(ToggleCommentingDto postToggleCommentingDto, CancellationToken? cancellationToken = null)
            => await PostAsync("GroupPosts/ToggleCommenting", postToggleCommentingDto, cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// First load of a group timeline, with the lower-case groupid and take as the only keys.
        /// </summary>
        public async Task<GroupTimelineDto> GetGroupTimeline(int groupId, int numberOfPostsToFetch, int? customerId = null, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>()
            {
                { "groupid", groupId.ToString() },
                { "take", numberOfPostsToFetch.ToString() }
            };
            return await GetAsync<GroupTimelineDto>("GroupFeed/gettimeline", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Nullable&lt;int&gt;.ToString gives an empty string when there is no value. So the first
        /// page sends startFromPostId with an empty value, while the admin variant stores null.
        /// </summary>
        public async Task<GroupPostsCollectionDto> GetGroupTimelinePosts(int groupId,
                  int numberOfPostsToFetch, int? startFromPostId = null, int? customerId = null, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>()
            {
                { "groupid", groupId.ToString() },
                { "take", numberOfPostsToFetch.ToString() },
                { "startFromPostId", startFromPostId.ToString() }
            };
            return await GetAsync<GroupPostsCollectionDto>("GroupFeed/gettimelineposts", cancellationToken,
                parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches one group timeline post by id in the path.
        /// </summary>
        public async Task<GroupPostDto> GetGroupTimelinePost(int postId, int? customerId = null, CancellationToken? cancellationToken = null)
            => await GetAsync<GroupPostDto>($"GroupFeed/gettimelinepost/{postId}", cancellationToken).ConfigureAwait(false);
        #endregion

        #region Help me Link Accounts

        public async Task<LinkAccountsResponseDto> LinkAccounts(LinkAccountsDto linkAccountsDto, CancellationToken cancellationToken)
        {
            // This request is built by hand instead of through PostAsync. The DTO is serialised
            // with Newtonsoft.Json as UTF-8 JSON, and the relative "LinkAccounts" path is then
            // passed to ProcessRequest.
            var request = new HttpRequestMessage(HttpMethod.Post, "LinkAccounts") 
            {
                Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(linkAccountsDto), Encoding.UTF8, "application/json")  
            };

            // Unlike most methods here, this one takes a CancellationToken that is not nullable,
            // so callers must always supply one, even if it is CancellationToken.None.
            return await ProcessRequest<LinkAccountsResponseDto>(request, cancellationToken).ConfigureAwait(false);
        }

        public async Task<UnLinkAccountsResponseDto> UnLinkAccounts(UnLinkAccountsDto unLinkAccountsDto, CancellationToken cancellationToken)
        {
            // Built by hand like LinkAccounts, with the DTO serialised as the JSON body of a POST.
            var request = new HttpRequestMessage(HttpMethod.Post, "LinkAccounts/UnLinkAccount")
            {
                Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(unLinkAccountsDto), Encoding.UTF8, "application/json")
            };
            // ProcessRequest sends the hand-built message and returns the reply as an
            // UnLinkAccountsResponseDto.
            return await ProcessRequest<UnLinkAccountsResponseDto>(request, cancellationToken).ConfigureAwait(false);
        }

        #endregion

        #region Message Recipient Methods
        public async Task<RecipientSuggestionDto> SuggestRecipients(string searchTerm, int skip, int take, CancellationToken? cancellationToken = null)
        {
            // The search term and the paging are all sent in the query.
            var parameters = new Dictionary<string, string>() { { "searchTerm", searchTerm }, { "skip", skip.ToString() }, { "take", take.ToString() } };
            return await GetAsync<RecipientSuggestionDto>("instantmessagerecipients/suggest", cancellationToken, parameters).ConfigureAwait(false);
        }
        #endregion

        #region Mute
        public async Task<MuteSettings> GetMuteSettings(int groupId, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                {"groupId", groupId.ToString()}
            };
            // The settings for one group are fetched by its id in the query.
            return await GetAsync<MuteSettings>("MuteSettings", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// The settings object is posted whole, and the response is read as another MuteSettings
        /// and returned.
        /// </summary>
        public async Task<MuteSettings> PostMuteSettings(MuteSettings settings, CancellationToken? cancellationToken = null)
            => await PostAsync<MuteSettings, MuteSettings>("MuteSettings", settings, cancellationToken).ConfigureAwait(false);
        #endregion

        #region Page methods
        /// <summary>
        /// Builds the same request as AdminGetPagePostLikesAsync: the same endpoint and the same
        /// three keys.
        /// </summary>
        public async Task<ProgressivelyLoaded<UserProfileSummary>> GetPostLikesAsync(int postId, int skip, int take, int? customerId = null, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "take", take.ToString() },
                { "skip", skip.ToString() },
                { "postId", postId.ToString() }
            };
            return await GetAsync<ProgressivelyLoaded<UserProfileSummary>>("PagePosts/Likes", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Likes on a page comment are read from PagePostsComments/Likes, with the comment id under
        /// commentId.
        /// </summary>
        public async Task<ProgressivelyLoaded<UserProfileSummary>> GetPostCommentLikesAsync(int commentId, int skip, int take, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "take", take.ToString() },
                { "skip", skip.ToString() },
                { "commentId", commentId.ToString() }
            };

            return await GetAsync<ProgressivelyLoaded<UserProfileSummary>>("PagePostsComments/Likes",
                cancellationToken, parameters).ConfigureAwait(false);
        }

        public async Task ArchivePostAsync(int postId, int? customerId = null, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "postId", postId.ToString() }
            };

            // The post id is carried in the query of the DELETE rather than in the path.
            await DeleteAsync($"PagePosts/ArchivePost", cancellationToken, parameters).ConfigureAwait(false);
        }

        public async Task ArchivePostCommentAsync(int commentId, int? customerId = null, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "commentId", commentId.ToString() }
            };

            // The comment id is carried in the query of the DELETE.
            await DeleteAsync($"PagePostsComments/ArchiveComment", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Only the post id is sent, in the path. The admin variant adds the customer and moderator
        /// values.
        /// </summary>
        public async Task<UserPagePostDetailsDto> GetPostDetailsAsync(int postId, int? customerId = null, bool? moderatorMode = null, CancellationToken? cancellationToken = null)
            => await GetAsync<UserPagePostDetailsDto>($"PagePosts/GetPostDetails/{postId}", cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// The value named skip is sent as startFromCommentId, so it acts as a comment cursor
        /// rather than a count. Passing 0, for example, sends startFromCommentId=0.
        /// </summary>
        public async Task<UserPagePostCommentCollectionDto> GetPostCommentsAsync(int postId, int skip, int take, int? customerId = null, bool? moderatorMode = null, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "postId", postId.ToString() },
                { "startFromCommentId", skip.ToString() },
                { "take", take.ToString() }
            };
            return await GetAsync<UserPagePostCommentCollectionDto>($"PagePostsComments/Get",
                cancellationToken, parameters).ConfigureAwait(false);
        }

        public async Task EditPostAsync(int postId, string body, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "postId", postId.ToString() }
            };
            // The new body text is sent as the raw request body, and the post id goes in the
            // query.
            await PutAsync("PagePosts/Edit", body, cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Same DTO-only POST as the group toggle, on the PagePosts controller.
        /// </summary>
        public async Task TogglePagePostCommentingAsync(ToggleCommentingDto toggleCommentingDto, CancellationToken? cancellationToken = null)
        {
            await PostAsync("PagePosts/ToggleCommenting", toggleCommentingDto, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// category.ToString() sends the enum member's name, for example Default, not its number as
        /// the connection and quick search methods do.
        /// </summary>
        public async Task<UserPageSummaryCollection> GetOwnedPages(int skip, int take, PageCategory category = PageCategory.Default, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>()
            {
                { "skip", skip.ToString() },
                { "take", take.ToString() },
                { "category", category.ToString() }
            };
            return await GetAsync<UserPageSummaryCollection>("Pages/Owned", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Same three keys as GetOwnedPages, sent to Pages/Liked.
        /// </summary>
        public async Task<UserPageSummaryCollection> GetLikedPages(int skip, int take, PageCategory category = PageCategory.Default, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>()
            {
                { "take", take.ToString() },
                { "skip", skip.ToString() },
                { "category", category.ToString() }
            };

            return await GetAsync<UserPageSummaryCollection>("Pages/Liked", cancellationToken, parameters).ConfigureAwait(false);
        }

        public async Task<UserPageTimelineSummary> CreatePage(CreatePageDto createPageDto, CancellationToken? cancellationToken = null)
        {
            // A new page is created with PUT, and the response is the new page's timeline summary.
            return await PutAsync<CreatePageDto, UserPageTimelineSummary>("Pages/CreatePage", createPageDto, cancellationToken)
                .ConfigureAwait(false);
        }

        public async Task<int> PublishPost(int pageId, NewUserPagePostDto newUserPagePostDto, CancellationToken? cancellationToken = null)
        {
            // The response body is read as an int.
            return await PutAsync<NewUserPagePostDto, int>($"PagePosts/Put/{pageId}", newUserPagePostDto, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// PostImage overload for page posts. Unlike the AttachedImage overload, it returns the
        /// server's bool.
        /// </summary>
        public async Task<bool> AddAttachmentToPostAsync(int postId, PostImage image, CancellationToken? cancellationToken = null)
        {
            return await PostAsync<PostImage, bool>($"PagePosts/AddAttachmentToPost/{postId}", image, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Suggested pages, with the category sent by name as in the owned and liked lists.
        /// </summary>
        public async Task<UserPageSummaryCollection> GetSuggestedPages(int skip, int take, PageCategory category = PageCategory.Default, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>()
            {
                { "take", take.ToString() },
                { "skip", skip.ToString() },
                { "category", category.ToString() }
            };
            return await GetAsync<UserPageSummaryCollection>($"Pages/Suggested", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// No paging keys are sent, so the search term and the category name make up the whole
        /// query.
        /// </summary>
        public async Task<PageSearchResult> SearchPages(string searchTerm, PageCategory category = PageCategory.Default, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>()
            {
                { "searchterm", searchTerm },
                { "category", category.ToString() }
            };
            return await GetAsync<PageSearchResult>("Pages/Search", cancellationToken, parameters).ConfigureAwait(false);
        }


        /// <summary>
        /// Liking a page is a GET on pagelikes/like with the page id in the path. The response is
        /// read as object and dropped.
        /// </summary>
        public async Task LikePage(int pageId, CancellationToken? cancellationToken = null)
            => await GetAsync<object>($"pagelikes/like/{pageId}", cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Mirror of LikePage on the unlike path.
        /// </summary>
        public async Task UnLikePage(int pageId, CancellationToken? cancellationToken = null)
            => await GetAsync<object>($"pagelikes/unlike/{pageId}", cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Fetches the NewThreadCreationDto the server returns for a page's admins, with the page
        /// id under the lower-case key pageid.
        /// </summary>
        public async Task<NewThreadCreationDto> GetPageAdminsThread(int pageId, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "pageid", pageId.ToString() }
            };
            return await GetAsync<NewThreadCreationDto>("PageAdmins/GetMessageThread", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Success is judged only by whether the response body deserialises to a non-null object.
        /// Whatever the body holds is otherwise discarded.
        /// </summary>
        public async Task<bool> EditPage(EditPageDto editPageDto, CancellationToken? cancellationToken = null) 
            => await PostAsync<EditPageDto, object>("Pages/EditPage", editPageDto, cancellationToken).ConfigureAwait(false) != null;

        /// <summary>
        /// Pairs with UnlikePagePost, and the two differ only in the final path segment.
        /// </summary>
        public async Task LikePagePost(int postId, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "postid", postId.ToString() }
            };
            // No body is sent, and the post id is carried in the query.
            await PostAsync<object>("pageposts/like", null, cancellationToken, parameters).ConfigureAwait(false);
        }

        public async Task UnlikePagePost(int postId, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "postid", postId.ToString() }
            };
            // No body is sent, and the post id is carried in the query.
            await PostAsync<object>("pageposts/unlike", null, cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Page comments are created with PUT, whereas group comments use POST through
        /// MakeGroupCommentAsync. C# picks the overload from the DTO type.
        /// </summary>
        public async Task<UserPagePostCommentDto> PostComment(int postId, NewUserPagePostCommentDto newUserPagePostCommentDto, CancellationToken? cancellationToken = null)
        {
            // The post id is the whole path after the controller name.
            return await PutAsync<NewUserPagePostCommentDto, UserPagePostCommentDto>($"PagePostsComments/{postId}", newUserPagePostCommentDto, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// PostImage overload for page comments. It returns the server's bool, unlike the group
        /// comment overload.
        /// </summary>
        public async Task<bool> AddAttachmentToCommentAsync(int commentId, PostImage image, CancellationToken? cancellationToken = null)
        {
            return await PostAsync<PostImage, bool>($"PagePostsComments/AddAttachmentToComment/{commentId}", image, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Page settings are looked up with the page id under the generic key id.
        /// </summary>
        public async Task<PageSettings> GetPageSettings(int pageId, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>()
            {
                { "id", pageId.ToString() }
            };

            return await GetAsync<PageSettings>("Pages/PageSettings", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns the admins of a page as profile summaries, keyed by id like the settings call.
        /// </summary>
        public async Task<IEnumerable<UserProfileSummary>> GetPageAdmins(int pageId, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>()
            {
                { "id", pageId.ToString() }
            };

            return await GetAsync<IEnumerable<UserProfileSummary>>("Pages/PageAdmins", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// The cancellation token is optional here but required in DeletePageAsync, which calls the
        /// same endpoint with different path casing.
        /// </summary>
        public async Task ArchivePage(int pageId, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>()
            {
                { "id", pageId.ToString() }
            };

            // The page id is carried in the query under "id".
            await DeleteAsync("pages/archivepage", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// The parameter is named startWith but its query key is startsWith.
        /// </summary>
        public async Task<ProgressivelyLoaded<UserProfileSummary>> GetWhoLikedPage(int pageId, int skip, int take, string startWith = "", CancellationToken? cancellationToken = null)
        {
            // An empty startWith still sends the key with an empty value.
            var parameters = new Dictionary<string, string>()
            {
                { "take", take.ToString() },
                { "skip", skip.ToString() },
                { "id", pageId.ToString() },
                { "startsWith", startWith }
            };

            return await GetAsync<ProgressivelyLoaded<UserProfileSummary>>("Pages/getpagelikes", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Comment likes on pages use POST with a query key, whereas group comment likes use PUT
        /// with the id as the body.
        /// </summary>
        public async Task LikePagePostComment(int commentId, CancellationToken? cancellationToken = null)
        {
            // No body is sent, and the comment id goes in the query.
            await PostAsync<object>("PagePostsComments/like", null, cancellationToken, new Dictionary<string, string>()
            {
                { "commentId", commentId.ToString() }
            }).ConfigureAwait(false);
        }

        public async Task UnlikePagePostComment(int commentId, CancellationToken? cancellationToken = null)
        {
            // No body is sent, and the comment id goes in the query.
            await PostAsync<object>("PagePostsComments/unlike", null, cancellationToken, new Dictionary<string, string>()
            {
                { "commentId", commentId.ToString() }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// PUT with a null body to pagepostsuggestions/ignoredpages, with the page id in the path.
        /// </summary>
        public async Task IgnorePageSuggestions(int pageId, CancellationToken? cancellationToken = null)
            => await PutAsync<object>($"pagepostsuggestions/ignoredpages/{pageId}", null, cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Page images use the same sort keys as the group image list. A null sortOption throws
        /// before any request is sent.
        /// </summary>
        public async Task<List<PostedImage>> GetPageImages(int pageId, int skip, int take, SortOption sortOption, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>()
            {
                { "take", take.ToString() },
                { "skip", skip.ToString() },
                { "pageid", pageId.ToString() },
                { "sortby", sortOption.AttachmentSortBy.Value },
                { "sortorder", sortOption.AttachmentSortOrder.ToString() }
            };

            return await GetAsync<List<PostedImage>>("pageattachments/getimages", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Same query as GetPageImages, against getfiles.
        /// </summary>
        public async Task<List<PostedFile>> GetPageFiles(int pageId, int skip, int take, SortOption sortOption, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>()
            {
                { "take", take.ToString() },
                { "skip", skip.ToString() },
                { "pageid", pageId.ToString() },
                { "sortby", sortOption.AttachmentSortBy.Value },
                { "sortorder", sortOption.AttachmentSortOrder.ToString() }
            };

            return await GetAsync<List<PostedFile>>("pageattachments/getfiles", cancellationToken, parameters).ConfigureAwait(false);
        }

        public async Task<IEnumerable<Insight>> GetPageInsights(int pageId, int range, CancellationToken? cancellationToken = null)
        {
            // range is sent as a plain integer, and the page id goes under "id".
            var parameters = new Dictionary<string, string>()
            {
                { "id", pageId.ToString() },
                { "range", range.ToString() }
            };
            return await GetAsync<IEnumerable<Insight>>("pages/getpageinsights", cancellationToken, parameters).ConfigureAwait(false);
        }

        public async Task DeletePageAsync(int pageId, CancellationToken? cancellationToken)
        {
            var parameters = new Dictionary<string, string>()
            {
                { "id", pageId.ToString() }
            };
            // The page id is carried in the query under "id", on the same endpoint as ArchivePage.
            await DeleteAsync("Pages/ArchivePage", cancellationToken, parameters).ConfigureAwait(false);
        }

        public async Task<UserPageTimeline> GetPageTimelineAsync(int pageId, int? customerId, int take = 0, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>()
            {
                { "take", take.ToString() },
            };
            // The page id is in the path and only take goes in the query.
            return await GetAsync<UserPageTimeline>($"Pages/Timeline/{pageId}", cancellationToken, parameters).ConfigureAwait(false);
        }

        public async Task<UserPagePostCollection> GetPageTimelinePostsAsync(int pageId, int? startFromPostId, int numberOfPostsToFetch, int? customerId, CancellationToken? cancellationToken = null)
        {
            // The first page omits startFromPostId. Later pages add the id of a post already
            // shown.
            var parameters = new Dictionary<string, string>()
            {
                { "take", numberOfPostsToFetch.ToString() },
                { "pageId", pageId.ToString() },
            };

            // The cursor is omitted on the first call and added only to fetch posts older than a
            // known post.
            if (startFromPostId.HasValue)
            {
                parameters.Add("startFromPostId", startFromPostId.ToString());
            }

            return await GetAsync<UserPagePostCollection>("PagePosts/Posts", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches one page post through PagePosts/GetPost, with its id in the path.
        /// </summary>
        public async Task<UserPagePostDto> GetPageTimelinePostAsync(int postId, int? customerId, CancellationToken? cancellationToken = null)
            => await GetAsync<UserPagePostDto>($"PagePosts/GetPost/{postId}", cancellationToken).ConfigureAwait(false);
        #endregion

        #region ProfileFeed
        /// <summary>
        /// Profile post removal calls DeleteProfilePost with DELETE. The admin variant uses
        /// AdminDeleteProfilePost with a customer segment.
        /// </summary>
        public async Task ArchiveProfilePostAsync(int postId, int? customerId = null, CancellationToken? cancellationToken = null)
            => await DeleteAsync($"ProfilePosts/DeleteProfilePost/{postId}", cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Comment removal on the non-admin ProfileUserPostComments route.
        /// </summary>
        public async Task ArchiveProfilePostCommentAsync(int commentId, int? customerId = null, CancellationToken? cancellationToken = null)
            => await DeleteAsync($"ProfileUserPostComments/RemoveProfileUserPostComment/{commentId}", cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// The trailing comma in the initialiser is allowed by C# and adds no entry, so exactly
        /// three keys are sent.
        /// </summary>
        public async Task<ProgressivelyLoaded<UserProfileSummary>> GetProfilePostLikesAsync(int postId, int skip, int take, int? customerId = null, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "skip", skip.ToString() },
                { "postid", postId.ToString() },
                { "take", take.ToString() },
            };

            return await GetAsync<ProgressivelyLoaded<UserProfileSummary>>("profileposts/likes",
                cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches profile post details by id in the path, with no query values.
        /// </summary>
        public async Task<ProfilePostDetailsDto> GetProfilePostDetailsAsync(int postId, int? customerId = null, CancellationToken? cancellationToken = null)
            => await GetAsync<ProfilePostDetailsDto>($"profileposts/getprofilepostdetails/{postId}", cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Cursor paging like the admin variant, but without the customer key.
        /// </summary>
        public async Task<ProfilePostCommentCollectionDto> GetProfilePostCommentsAsync(int postId, int startFromCommentId, int numberOfCommentsToTake, int? customerId = null, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>()
            {
                { "postId", postId.ToString() },
                { "startFromCommentId", startFromCommentId.ToString() },
                { "take", numberOfCommentsToTake.ToString() }
            };
            return await GetAsync<ProfilePostCommentCollectionDto>($"profileuserpostcomments/get",
                cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Creates a profile post with the same DTO and result types as MakeGroupPostAsync, on a
        /// different collection path.
        /// </summary>
        public async Task<ApiPost> MakeProfilePostAsync(ApiPostUpdate post, CancellationToken? cancellationToken = null)
            => await PostAsync<ApiPostUpdate, ApiPost>("ProfilePosts", post, cancellationToken).ConfigureAwait(false);

        public async Task<bool> AddAttachmentToProfilePostAsync(int postId, AttachedImage image, CancellationToken? cancellationToken = null)
        {
            // The profile endpoint takes the post id inside the body. The group and page variants
            // put it in the path instead.
            var addAttachmentToPostDto = new AddAttachmentToPostDto
            {
                PostId = postId,
                AttachedImage = image
            };
            return await PostAsync<AddAttachmentToPostDto, bool>("ProfilePosts/AddAttachmentToPost", addAttachmentToPostDto, cancellationToken).ConfigureAwait(false);
        }

        public async Task<ProfileFeedTimelineDto> GetProfileTimeline(int userId, int numberOfPostsToFetch, int? customerId, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>()
            {
                { "profileid", userId.ToString() },
                { "take", numberOfPostsToFetch.ToString() }
            };
            // Only the profile id and the page size are sent.
            return await GetAsync<ProfileFeedTimelineDto>("profilefeed/getprofiletimeline", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// oldestPostPostId?.ToString() leaves a null value when there is no cursor, so the key
        /// startfrompostid is always in the dictionary. A cursor of 950 sends 950.
        /// </summary>
        public async Task<ProfilePostsCollection> GetProfileTimelinePosts(int userId, int numberOfPostsToFetch, int? oldestPostPostId, int? customerId,
            CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "profileid", userId.ToString() },
                { "take", numberOfPostsToFetch.ToString() },
                { "startfrompostid", oldestPostPostId?.ToString() }, 
            };

            return await GetAsync<ProfilePostsCollection>("profilefeed/getprofiletimelineposts", cancellationToken,
                parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches one profile feed post by id in the path.
        /// </summary>
        public async Task<ProfilePostDto> GetProfileFeedPost(int postId, int? customerId, CancellationToken? cancellationToken = null)
            => await GetAsync<ProfilePostDto>($"profilefeed/getprofiletimelinepost/{postId}", cancellationToken).ConfigureAwait(false);
        #endregion

        #region QuickSearch
        /// <summary>
        /// searchTypes is cast to int, so if several LuceneSearchableType values are combined with
        /// |, their OR is sent as one number in searchTypes.
        /// </summary>
        public async Task<List<ApiSearchSummary>> QuickSearch(string query, LuceneSearchableType searchTypes, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "q", query },
                { "searchTypes", ((int) searchTypes).ToString() }
            };
            return await GetAsync<List<ApiSearchSummary>>("QuickSearch", cancellationToken, parameters).ConfigureAwait(false);
        }

        #endregion

        #region Terms And Privacy
        /// <summary>
        /// Posts the acceptance DTO and returns no result.
        /// </summary>
        public async Task AcceptTermsAndPrivacy(AcceptTermsAndPrivacyRequestDto acceptTermsAndPrivacyRequestDto, CancellationToken? cancellationToken = null)
        {
            await PostAsync("TermsAndPrivacy/AcceptTermsAndPrivacy", acceptTermsAndPrivacyRequestDto, cancellationToken).ConfigureAwait(false);
        }
        #endregion

        #region TimeLineFeed

        public async Task<FeedPostsCollection> GetTimelinePosts(int numberOfPostsToFetch, int? startFromPostId = null, int? startFromPostTypeId = null,
            CancellationToken? cancellationToken = null)
        {
            // The timeline is paged with a cursor pair. When either part is absent, its value is
            // null rather than the key being left out.
            var parameters = new Dictionary<string, string>
            {
                { "take", numberOfPostsToFetch.ToString() },
                { "startfrompostid", startFromPostId?.ToString() },
                { "startfromposttypeid", startFromPostTypeId?.ToString() }
            };

            // A FeedPostConverter is needed because the timeline holds posts of several concrete
            // kinds behind IFeedPost. Newtonsoft.Json cannot create an interface without a
            // converter that picks the concrete type.
            return await GetAsync<FeedPostsCollection>("timelinefeed/gettimelineposts", cancellationToken, parameters, new FeedPostConverter()).ConfigureAwait(false);
        }

        public async Task<FeedTimelineDto> GetTimeline(int numberOfPostsToFetch, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>()
            {
                { "take", numberOfPostsToFetch.ToString() }
            };
            // The first timeline load also goes through the FeedPostConverter, because it contains
            // mixed post kinds.
            return await GetAsync<FeedTimelineDto>("timelinefeed/gettimeline", cancellationToken, parameters, new FeedPostConverter()).ConfigureAwait(false);
        }

        public async Task<IFeedPost> GetFeedPost(int postType, int postId, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>()
            {
                { "posttype", postType.ToString() }
            };
            // The return type is the IFeedPost interface, so deserialising it only works with the
            // FeedPostConverter. The post type goes in the query and the id in the path, and both
            // are needed to identify one feed post.
            return await GetAsync<IFeedPost>($"timelinefeed/gettimelinepost/{postId}", cancellationToken, parameters, new FeedPostConverter()).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches the useful links list with no path or query values.
        /// </summary>
        public async Task<List<CustomersUsefulLinksDto>> GetUsefulLinksAsync(CancellationToken? cancellationToken = null)
            => await GetAsync<List<CustomersUsefulLinksDto>>("UsefulLinks/GetUsefulLinksForUser", cancellationToken).ConfigureAwait(false);
        #endregion

        #region User
        /// <summary>
        /// GET with no parameters, read as UserIdentification. The request names no user.
        /// </summary>
        public async Task<UserIdentification> GetIdentification(CancellationToken? cancellationToken = null)
            => await GetAsync<UserIdentification>("UserIdentifications", cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// The email addresses go in a POST body as a string list, so none of them appear in the
        /// URL.
        /// </summary>
        public async Task<IEnumerable<UserProfileDto>> GetProfilesByEmailsAsync(List<string> emailAddresses, CancellationToken? cancellationToken = null)
            => await PostAsync<IEnumerable<string>, IEnumerable<UserProfileDto>>("UserProfiles/GetAllByEmailList", emailAddresses, cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Posts the whole profile DTO and returns the update result DTO from the response.
        /// </summary>
        public async Task<UserProfileUpdateResultDto> UpdateProfile(UserProfileDto userProfileDto, CancellationToken? cancellationToken = null)
            => await PostAsync<UserProfileDto, UserProfileUpdateResultDto>("userprofiles/post", userProfileDto, cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// The description is the raw string body, and nothing is returned.
        /// </summary>
        public async Task UpdateDescription(string description, CancellationToken? cancellationToken = null)
          => await PostAsync<string>("userprofiles/UpdateDescription", description, cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Profile photo and cover image both send a base64 string and return a string, but they
        /// use different controllers, Profile and userprofiles.
        /// </summary>
        public async Task<string> UpdateProfilePhoto(string base64Image, CancellationToken? cancellationToken = null)
            => await PostAsync<string, string>("Profile/UpdateProfilePhoto", base64Image, cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Blocking is a null-body PUT with the profile id in the path. UnblockUser sends an empty
        /// string body instead.
        /// </summary>
        public async Task BlockProfile(int profileId, CancellationToken? cancellationToken = null)
            => await PutAsync<object>($"Profile/BlockProfile/{profileId}", null, cancellationToken).ConfigureAwait(false);

        public async Task<string> UpdateProfileCoverImage(string base64Image, CancellationToken? cancellationToken = null)
            => await PostAsync<string, string>("userprofiles/updatecoverimage", base64Image, cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// Sends a connection request as a POST with a null body and the target profile in the
        /// path. The reply is read as ApiConnectionResponse.
        /// </summary>
        public async Task<ApiConnectionResponse> AddNewConnection(int profileId, CancellationToken? cancellationToken = null)
            => await PostAsync<object, ApiConnectionResponse>($"Connection/SendConnectionRequest/{profileId}", null, cancellationToken).ConfigureAwait(false);

        public async Task<List<ApiProfileSummary>> GetBlockedProfiles(int skip = 0, int take = 20, string startsWith = "", CancellationToken? cancellationToken = null)
        {
            // startsWith filters by name. skip is sent as PageNumber.
            var parameters = new Dictionary<string, string>
            {
                {"startsWith", startsWith},
                {"PageNumber", skip.ToString()},
                {"PageSize", take.ToString()}
            };
            return await GetAsync<List<ApiProfileSummary>>("Profile/GetBlockedProfiles", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// The visibility flag goes in the query, as "True" or "False", and the body is empty.
        /// </summary>
        public async Task<bool> UpdateProfileVisibility(bool isVisible, CancellationToken? cancellationToken = null)
            => await PutAsync<string, bool>("Profile/UpdateProfileVisibility2", string.Empty, cancellationToken, new Dictionary<string, string>() { {"isVisible", isVisible.ToString() } }).ConfigureAwait(false);

        /// <summary>
        /// The response body is read as a bool. It pairs with UpdateProfileVisibility, which sets
        /// the same flag.
        /// </summary>
        public async Task<bool> IsProfileVisible(CancellationToken? cancellationToken = null)
            => await GetAsync<bool>("Profile/ProfileIsVisible", cancellationToken).ConfigureAwait(false);


        public async Task UnblockUser(int profileId, CancellationToken? cancellationToken = null)
            => await PutAsync<string>($"Profile/UnblockProfile/{profileId}", string.Empty, cancellationToken).ConfigureAwait(false);

        public async Task<List<string>> GetGallery(int profileId, int skip = 0, int take = 20, CancellationToken? cancellationToken = null)
        {
            // The profile is sent under "id", and skip is sent as PageNumber.
            var parameters = new Dictionary<string, string>
            {
                {"id", profileId.ToString()},
                {"PageNumber", skip.ToString()},
                {"PageSize", take.ToString()}
            };
            return await GetAsync<List<string>>("Gallery", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches one user profile by id in the path.
        /// </summary>
        public async Task<UserProfileDto> GetUserProfile(int userId, CancellationToken? cancellationToken = null)
            => await GetAsync<UserProfileDto>($"userprofiles/get/{userId}", cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// DELETE with no parameters, so the request itself names no profile.
        /// </summary>
        public async Task DeleteOwnProfile(CancellationToken? cancellationToken = null)
            => await DeleteAsync("profile/deleteownprofile", cancellationToken).ConfigureAwait(false);

        public async Task<UsersSuggestionDto> SuggestAllUsers(string searchTerm, int skip, int take, CancellationToken? cancellationToken = null)
        {
            // All values go in the query, and an empty search term is still sent.
            var parameters = new Dictionary<string, string>
            {
                { "searchTerm", searchTerm },
                { "skip", skip.ToString() },
                { "take", take.ToString() }
            };
            return await GetAsync<UsersSuggestionDto>("userselection/suggest", cancellationToken, parameters).ConfigureAwait(false);
        }

        public async Task<UsersSuggestionDto> SuggestAllUsers(int pageId, string searchTerm, int skip, int take, CancellationToken? cancellationToken = null)
        {
            var parameters = new Dictionary<string, string>
            {
                { "searchTerm", searchTerm },
                { "skip", skip.ToString() },
                { "take", take.ToString() },
                { "pageId", pageId.ToString() }
            };
            // Adds the page scope to the plain user suggestion query.
            return await GetAsync<UsersSuggestionDto>("userselection/SuggestPageUsers", cancellationToken, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// The ids go in the POST body, so any number of profiles can be looked up in one call.
        /// </summary>
        public async Task<IEnumerable<UserProfileSummary>> GetUserProfiles(IEnumerable<int> userIds, CancellationToken? cancellationToken = null)
            => await PostAsync<IEnumerable<int>, IEnumerable<UserProfileSummary>>("userselection/selectusers", userIds, cancellationToken).ConfigureAwait(false);


        public async Task<UsersSuggestionDto> SuggestAllUsers(IEnumerable<int> customerIds, string searchTerm, int skip, int take, CancellationToken? cancellationToken = null)
        {
            // The customer filter and the paging values are all carried in the body instead of the
            // query.
            var userSelection = new UserSelectionByCustomersDto
            {
                CustomerIds = customerIds,
                SearchTerm = searchTerm,
                Skip = skip,
                Take = take
            };
            // This is the only SuggestAllUsers overload that uses POST, because the customer ids
            // form a list.
            return await PostAsync<UserSelectionByCustomersDto, UsersSuggestionDto>("userselection/GetUsersByCustomers", userSelection, cancellationToken).ConfigureAwait(false);
        }

        #endregion
    }
}
