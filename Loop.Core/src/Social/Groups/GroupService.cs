/*
 * Wraps a remote social API client for group features: listing groups and invites, membership and
 * admin changes, invitations, posts, comments, files, images and insights. Almost every public
 * method hands a lambda to the injected query handler or command handler, which runs the remote
 * call and wraps it in a QueryResult or CommandResult. Only a few methods add logic of their own.
 * GetGroupedGroupsAsync runs two list queries at once and flags the head of each list.
 * MakeGroupPostAsync and PostCommentAsync create an item first, then start its attachment uploads
 * without awaiting them. The class holds no mutable state beyond its readonly dependencies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Common.Enums;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Posts;
using Loop.Core.Users;
using Loop.Framework.Core.Extensions;

namespace Loop.Core.Social.Groups
{
    /// <summary>
    /// Which handler a method uses decides its result type, not whether it reads or writes:
    /// GetGroupDetailsAsync reads through the command handler, while JoinGroup and the invite
    /// methods change data through the query handler.
    /// </summary>
    public class GroupService : IGroupService
    {
        /// <summary>
        /// Performs every remote call; the handlers only wrap these calls and never call the API
        /// themselves.
        /// </summary>
        private readonly ISocialApiClient _socialApiClient;
        private readonly IQueryHandler _queryHandler;
        private readonly ICommandHandler _commandHandler;
        /// <summary>
        /// Used only by GetGroupedGroupsAsync to shape the invite and member lists into grouped
        /// sections.
        /// </summary>
        private readonly IGroupsFactory _groupsFactory;
        /// <summary>
        /// Used only by PostAttachments, to supply the failure message when the post ID is not
        /// positive.
        /// </summary>
        private readonly Abstractions.ILocalizationService _localizationService;
        /// <summary>
        /// Supplies the current user's ID, image and display name for the feed item built in
        /// MakeGroupPostAsync.
        /// </summary>
        private readonly IUserContext _userContext;

        public GroupService(ISocialApiClient socialApiClient, IQueryHandler queryHandler, ICommandHandler commandHandler, IGroupsFactory groupsFactory, Abstractions.ILocalizationService localizationService, IUserContext userContext)
        {
            _socialApiClient = socialApiClient;
            _queryHandler = queryHandler;
            _commandHandler = commandHandler;
            _groupsFactory = groupsFactory;
            _localizationService = localizationService;
            _userContext = userContext;
        }

        /// <summary>
        /// Success depends only on the member query. If that query succeeds but the invite query
        /// fails with null data, the invite list is simply empty. If the member query fails, its
        /// errors are returned whatever the invite query did.
        /// </summary>
        public async Task<QueryResult<IList<GroupsGroup>>> GetGroupedGroupsAsync(CancellationToken? cancellationToken = null)
        {
            // Both tasks start here before either is awaited, so the two requests run
            // concurrently. The invite query asks for one item and the member query asks for up to
            // 20 Admin or Member groups.
            var getLatestGroupInvites = GetGroupsAsync(new[] { GroupMembershipStatus.Invited }, 0, 1, "");
            var getMyGroups = GetGroupsAsync(new[] { GroupMembershipStatus.Admin, GroupMembershipStatus.Member }, 0, 20, "");

            // After WhenAll, the two awaits below complete at once and only unwrap the finished
            // results.
            await Task.WhenAll(getLatestGroupInvites, getMyGroups).ConfigureAwait(false);

            var latestGroupInvites = await getLatestGroupInvites;
            var myGroups = await getMyGroups;

            if (myGroups.IsSuccess)
            {
                // Keeps at most the first invite: null data gives an empty list, and if the server
                // returned three invites despite take 1, GetRange(0, 1) keeps only the first.
                var groupInvites = latestGroupInvites.Data == null
                    ? new List<ApiGroup>()
                    : latestGroupInvites.Data.Count > 0 ? latestGroupInvites.Data.GetRange(0, 1) : new List<ApiGroup>();

                var first = groupInvites?.FirstOrDefault();
                if (first != null)
                {
                    // Sets the flag on the shared ApiGroup object in place, so the factory
                    // receives both lists with their head element marked.
                    first.IsFirst = true;
                }

                // A successful member query with null data is treated as an empty list, so the
                // factory never receives null.
                var memberGroups = myGroups.Data == null ? new List<ApiGroup>() : myGroups.Data;
                var f = memberGroups.FirstOrDefault();
                if (f != null)
                {
                    f.IsFirst = true;
                }

                var groups = _groupsFactory.GetGroupedGroups(groupInvites, memberGroups);
                return _queryHandler.FromResult(groups);   
            }
      
            // When the member query fails, the result is built from the member query's outcome and
            // converted to the grouped type.
            return _queryHandler.FromResult<List<ApiGroup>, IList<GroupsGroup>>(myGroups);
        }

        /// <summary>
        /// Passes the paging values and name prefix straight through, with the status filter as the
        /// last client argument. With the defaults 0 and 20 it returns the first page of up to 20
        /// groups.
        /// </summary>
        public async Task<QueryResult<List<ApiGroup>>> GetGroupsAsync(GroupMembershipStatus[] status, int skip = 0, int take = 20, string startsWith = "", CancellationToken? cancellationToken = null)
        {
            var result = await _queryHandler.HandleRemoteQueryAsync(() =>
            {
                return _socialApiClient.GetGroups(skip, take, startsWith, cancellationToken, status);
            }).ConfigureAwait(false);

            return result;
        }

        /// <summary>
        /// Fetches up to 20 invited groups, then rebuilds the result: a success is re-wrapped from
        /// its data, and a failure is converted with the two-type FromResult overload.
        /// </summary>
        public async Task<QueryResult<List<ApiGroup>>> GetLatestGroupInvitesAsync(CancellationToken? cancellationToken = null)
        {
            var result = await _queryHandler.HandleRemoteQueryAsync(() =>
            {
                return _socialApiClient.GetGroups(0, 20, "", cancellationToken, new[] { GroupMembershipStatus.Invited });
            }).ConfigureAwait(false);

            if (result.IsSuccess)
            {
                return _queryHandler.FromResult(result.Data);
            }

            return _queryHandler.FromResult<List<ApiGroup>, List<ApiGroup>>(result);
        }

        /// <summary>
        /// The remote accept returns a GroupUserAcceptedDto, which the command handler carries as
        /// typed data.
        /// </summary>
        public async Task<CommandResult<GroupUserAcceptedDto>> AcceptGroupInviteAsync(int groupId, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
            {
                return _socialApiClient.AcceptGroupInvite(groupId, cancellationToken);
            }).ConfigureAwait(false);
        }

        public async Task<CommandResult> RejectGroupInviteAsync(int groupId, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
            {
                return _socialApiClient.RejectGroupInvite(groupId, cancellationToken);
            }).ConfigureAwait(false);
        }

        public async Task<CommandResult> LeaveGroupAsync(int groupId, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
            {
                return _socialApiClient.LeaveGroup(groupId, cancellationToken);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Asks for a single invited group. A successful but empty page yields a success whose data
        /// is null, because FirstOrDefault finds nothing.
        /// </summary>
        public async Task<QueryResult<ApiGroup>> GetLatestGroupInviteAsync(CancellationToken? cancellationToken = null)
        {
            var result = await _queryHandler.HandleRemoteQueryAsync(() =>
            {
                return _socialApiClient.GetGroups(0, 1, "", cancellationToken, new[] { GroupMembershipStatus.Invited });
            }).ConfigureAwait(false);

            if (result.IsSuccess)
            {
                return _queryHandler.FromResult(result.Data.FirstOrDefault());
            }

            return _queryHandler.FromResult<List<ApiGroup>, ApiGroup>(result);
        }

        /// <summary>
        /// Returns UserProfileSummary items, while the search and admin methods below return
        /// ApiProfileSummary.
        /// </summary>
        public async Task<QueryResult<List<UserProfileSummary>>> GetAllGroupMembersAsync(int groupId, int skip = 0, int take = 20, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
            {
                return _socialApiClient.GetGroupMembers(groupId, skip, take, cancellationToken);
            }).ConfigureAwait(false);
        }

        public async Task<QueryResult<List<ApiProfileSummary>>> SearchAllGroupMembersAsync(int groupId, string searchTerm = "", int skip = 0, int take = 20, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
            {
                return _socialApiClient.SearchGroupMembersAndAdmins(groupId, searchTerm, skip, take, cancellationToken);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Uses the same client call as SearchGroupAdminsAsync, with an empty search term.
        /// </summary>
        public async Task<QueryResult<List<ApiProfileSummary>>> GetGroupAdminsAsync(int groupId, int skip = 0, int take = 20, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
            {
                return _socialApiClient.SearchGroupAdmins(groupId, string.Empty, skip, take, cancellationToken);
            }).ConfigureAwait(false);
        }

        public async Task<QueryResult<List<ApiProfileSummary>>> SearchGroupAdminsAsync(int groupId, string searchTerm = "", int skip = 0, int take = 20, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
            {
                return _socialApiClient.SearchGroupAdmins(groupId, searchTerm, skip, take, cancellationToken);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// The adminShouldStayAsMember flag is forwarded unchanged to the API.
        /// </summary>
        public async Task<CommandResult> RemoveMemberFromGroupAsync(int groupId, int memberId, bool adminShouldStayAsMember = false, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
            {
                return _socialApiClient.RemoveGroupMember(groupId, memberId, adminShouldStayAsMember, cancellationToken);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Calls the same client method as GetGroup, but through the command handler, so the data
        /// arrives as a CommandResult.
        /// </summary>
        public async Task<CommandResult<ApiGroup>> GetGroupDetailsAsync(int groupId, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
            {
                return _socialApiClient.GetGroup(groupId, cancellationToken);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// An empty password is sent when none is given; the result data is a nullable bool.
        /// </summary>
        public async Task<QueryResult<bool?>> JoinGroup(int groupId, string password = "", CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
            {
                return _socialApiClient.JoinGroup(groupId, password, cancellationToken);
            }).ConfigureAwait(false);
        }

        public async Task<CommandResult> LikeGroupPost(int postId, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
            {
                return _socialApiClient.LikeGroupPost(postId, cancellationToken);
            }).ConfigureAwait(false);
        }

        public async Task<CommandResult> UnlikeGroupPost(int postId, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
            {
                return _socialApiClient.UnlikeGroupPost(postId, cancellationToken);
            }).ConfigureAwait(false);
        }

        public async Task<QueryResult<ApiGroup>> GetGroup(int groupId, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
            {
                return _socialApiClient.GetGroup(groupId, cancellationToken);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// The time range is sent as its underlying integer value.
        /// </summary>
        public async Task<QueryResult<IEnumerable<Insight>>> GetGroupInsightsAsync(int groupId, InsightsTimeRange range, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
            {
                return _socialApiClient.GetGroupInsights(groupId, (int)range, cancellationToken);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Maps the CreatePost to an API update, creates the post, starts any image uploads in the
        /// background, and then returns a feed item built from the response and the current user's
        /// details.
        /// </summary>
        public async Task<CommandResult<IFeedPost>> MakeGroupPostAsync(CreatePost post, CancellationToken? cancellationToken = null)
        {
            // A null PreviewUrl is sent as an empty string, while the feed item built below keeps
            // the original value, null included.
            var apiPost = new ApiPostUpdate
            {
                Content = post.Text,
                TimelineOwnerID = post.TimelineId,
                DisplayPreview = post.DisplayPreview,
                DisplayUrl = post.PreviewUrl ?? string.Empty
            };

            var result = await _commandHandler.HandleRemoteCommandAsync(() =>
            {
                return _socialApiClient.MakeGroupPostAsync(apiPost, cancellationToken);
            }).ConfigureAwait(false);

            if (result.IsSuccess)
            {
                // Uploads need the new post's ID, so they start only after a successful create.
                // They are not awaited, so neither upload failures nor the upload result affect
                // the value returned.
                if (post.AttachedImages?.Any() == true)
                {
                    PostAttachments(result.Data.ID, post.AttachedImages).SafeFireAndForget();
                }
            }

            if (!result.IsSuccess)
            {
                // Copies the errors and exception into a result with null data, so callers see the
                // same failure with the feed-post type.
                return new CommandResult<IFeedPost>(null, result.Errors, result.Exception);
            }

            // The feed item is built from local data only after a successful create; when the call
            // returned no post, PostId is -1 and Created falls back to the device's local time.
            var feedPost = new GroupPostDto
            {
                PostId = result.Data?.ID ?? -1,
                IsPublic = true,
                IsAuthor = _userContext.Id == result.Data?.TimelineOwnerID,
                Author = new UserProfileSummary
                {
                    ImageUrl = _userContext.ImageUrl,
                    Name = _userContext.DisplayName,
                    Id = _userContext.Id,
                },          
                Body = result.Data?.Content,

                MoreBodyText = false,
                Created = result.Data?.PostedOnUtc ?? DateTime.Now,
                DisplayPreview = post.DisplayPreview,
                PreviewUrl = post.PreviewUrl,

            };

            // Wraps the locally built item as a successful command result; nothing is fetched back
            // from the server here.
            return _commandHandler.FromResult<IFeedPost>(feedPost);
        }

        /// <summary>
        /// Rejects a non-positive post ID with a translated failure and no request. Otherwise it
        /// uploads every image concurrently.
        /// </summary>
        private async Task<CommandResult> PostAttachments(int newPostId, IEnumerable<AttachedImage> images, CancellationToken? cancellationToken = null)
        {
            if (newPostId <= 0)
            {
                return new CommandResult(_localizationService.Translate("PostNotExists"), null)
                {
                    IsSuccess = false,
                };
            }

            // WhenAll returns the results in the order of the images, not in the order the uploads
            // finish.
            var results = await Task.WhenAll(images.Select(image => _commandHandler.HandleRemoteCommandAsync(() =>
            {
                return _socialApiClient.AddAttachmentToPostAsync(newPostId, image, cancellationToken);
            }))).ConfigureAwait(false);

            // Returns the result of the last image in that order. An empty image sequence yields a
            // failure result, since LastOrDefault gives null.
            return results.LastOrDefault() ?? new CommandResult { IsSuccess = false };
        }

        /// <summary>
        /// Sort option and paging are forwarded unchanged; GetGroupImagesAsync below follows the
        /// same shape.
        /// </summary>
        public async Task<QueryResult<List<PostedFile>>> GetGroupFilesAsync(int groupId, int skip, int take, SortOption sortOption, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
            {
                return _socialApiClient.GetGroupFiles(groupId, skip, take, sortOption, cancellationToken);
            }).ConfigureAwait(false);
        }

        public async Task<QueryResult<List<PostedImage>>> GetGroupImagesAsync(int groupId, int skip, int take, SortOption sortOption, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
            {
                return _socialApiClient.GetGroupImages(groupId, skip, take, sortOption, cancellationToken);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Creates the comment, starts its image uploads in the background, and then fetches the
        /// comment back through a second query. customerId and moderatorMode are used only for that
        /// fetch.
        /// </summary>
        public async Task<QueryResult<GroupPostCommentDto>> PostCommentAsync(int postId, int customerId, bool moderatorMode, NewGroupPostCommentDto newCommentRequestDto, CancellationToken? cancellationToken = null)
        {
            var result = await _commandHandler.HandleRemoteCommandAsync(() =>
            {
                return _socialApiClient.PostComment(postId, newCommentRequestDto, cancellationToken);
            }).ConfigureAwait(false);

            // A null or failed create becomes an empty QueryResult carrying the create's errors,
            // and the fetch is skipped.
            if (result == null || !result.IsSuccess)
            {
                var queryresult = new QueryResult<GroupPostCommentDto>();
                queryresult.AddErrorMessages(result?.Errors);

                return queryresult;
            }
            // Missing response data gives 0, which blocks the attachment upload below; the fetch
            // still runs with that ID.
            var newCommentId = result.Data?.ID ?? 0;

            if (newCommentRequestDto?.Images?.Any() == true && newCommentId > 0)
            {
                // The returned bool is discarded, so attachment failures never reach the caller.
                PostCommentAttachments(newCommentId, newCommentRequestDto.Images, cancellationToken).SafeFireAndForget();
            }

            return await _queryHandler.HandleRemoteQueryAsync(() =>
            {
                return _socialApiClient.GetComment(newCommentId, customerId, moderatorMode, cancellationToken);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Maps each PostImage to an AttachedImage, with ImagePath as Filename and ImageFile as
        /// Image, and uploads them all at once. It returns true only if every upload succeeds,
        /// which includes the case of no images at all.
        /// </summary>
        private async Task<bool> PostCommentAttachments(int commentId, IEnumerable<PostImage> images, CancellationToken? cancellationToken = null)
        {
            if (commentId <= 0)
            {
                return false;
            }

            var results = await Task.WhenAll(images.Select(i => new AttachedImage { Filename = i.ImagePath, Image = i.ImageFile }).Select(image => _commandHandler.HandleRemoteCommandAsync(() =>
            {
                return _socialApiClient.AddAttachmentToCommentAsync(commentId, image, cancellationToken);
            }))).ConfigureAwait(false);

            return results?.All(x => x.IsSuccess) == true;

        }

        /// <summary>
        /// The API's bool answer is returned as query data; the two bulk invite methods below do
        /// the same for lists of IDs.
        /// </summary>
        public async Task<QueryResult<bool>> InviteUserToGroupAsync(int groupId, int profileId, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
            {
                return _socialApiClient.InviteUserToGroupTaskAsync(groupId, profileId, cancellationToken);
            }).ConfigureAwait(false);
        }

        public async Task<QueryResult<bool>> InviteAdminsToGroupAsync(int groupId, IList<int> adminIds, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
            {
                return _socialApiClient.InviteAdminsToGroupAsync(groupId, adminIds, cancellationToken);
            }).ConfigureAwait(false);
        }

        public async Task<QueryResult<bool>> InviteMembersToGroupAsync(int groupId, IList<int> userIds, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
            {
                return _socialApiClient.InviteMembersToGroupAsync(groupId, userIds, cancellationToken);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns the customer IDs for the group as a list of ints.
        /// </summary>
        public async Task<QueryResult<IList<int>>> GetCustomerIdsForGroupAsync(int groupId, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
            {
                return _socialApiClient.GetCustomerIdsForGroupAsync(groupId, cancellationToken);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// The filter narrows the non-member list on the server; GetGroupNonAdminsAsync below works
        /// the same way for non-admins.
        /// </summary>
        public async Task<QueryResult<List<ApiProfileSummary>>> GetGroupNonMembersAsync(int groupId, int skip, int take, string filter = "", CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
            {
                return _socialApiClient.GetGroupNonMembers(groupId, skip, take, filter, cancellationToken);
            }).ConfigureAwait(false);
        }

        public async Task<QueryResult<List<ApiProfileSummary>>> GetGroupNonAdminsAsync(int groupId, int skip, int take, string filter = "", CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
            {
                return _socialApiClient.GetGroupNonAdmins(groupId, skip, take, filter, cancellationToken);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends the new password to the API as given.
        /// </summary>
        public async Task<CommandResult> UpdateGroupPasswordAsync(int groupId, string password, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
            {
                return _socialApiClient.ChangeGroupPassword(groupId, password, cancellationToken);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Deletes the group remotely; the result carries only success or errors.
        /// </summary>
        public async Task<CommandResult> DeleteGroupAsync(int groupId, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
            {
                return _socialApiClient.DeleteGroupAsync(groupId, cancellationToken);
            }).ConfigureAwait(false);
        }
    }
}
