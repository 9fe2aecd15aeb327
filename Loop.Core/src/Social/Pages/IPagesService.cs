/*
 * Declares the page operations behind one service: listing owned, liked and suggested pages;
 * searching; creating, editing, archiving and deleting pages; liking pages, posts and comments;
 * posting and commenting; and reading settings, admins, likers, images, files and insights.
 * Results come back wrapped in QueryResult or CommandResult. Every asynchronous member takes an
 * optional, nullable cancellation token. GetPostIdBasedOnPostType is the one synchronous member.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Users;

namespace Loop.Core.Social.Pages
{
    public interface IPagesService
    {
        /// <summary>
        /// category defaults to PageCategory.Default. The same skip, take and category shape
        /// repeats in GetLikedPagesAsync and GetSuggestedPagesAsync.
        /// </summary>
        Task<QueryResult<UserPageSummaryCollection>> GetOwnedPagesAsync(
            int skip, 
            int take,
            PageCategory category = PageCategory.Default,
            CancellationToken? cancellationToken = null);
        Task<QueryResult<UserPageSummaryCollection>> GetLikedPagesAsync(
            int skip, 
            int take,
            PageCategory category = PageCategory.Default,
            CancellationToken? cancellationToken = null);
        /// <summary>
        /// Returns a QueryResult here, whereas ICreatePageService.CreatePageAsync wraps the same
        /// UserPageTimelineSummary in a CommandResult.
        /// </summary>
        Task<QueryResult<UserPageTimelineSummary>> CreatePageAsync(CreatePageDto createPageDto, CancellationToken? cancellationToken = null);
        /// <summary>
        /// Beyond the outcome, the CommandResult carries an int.
        /// </summary>
        Task<CommandResult<int>> PublishPostAsync(
            int pageId,
            NewUserPagePostDto newUserPagePostDto,
            CancellationToken? cancellationToken = null);

        Task<QueryResult<UserPageSummaryCollection>> GetSuggestedPagesAsync(
            int skip,
            int take,
            PageCategory category = PageCategory.Default,
            CancellationToken? cancellationToken = null);

        /// <summary>
        /// Takes no skip or take, unlike the list queries; the category filter still defaults to
        /// PageCategory.Default.
        /// </summary>
        Task<QueryResult<PageSearchResult>> SearchPagesAsync(
            string searchTerm,
            PageCategory category = PageCategory.Default,
            CancellationToken? cancellationToken = null);

        Task<CommandResult> LikePageAsync(
            int pageId,
            CancellationToken? cancellationToken = null);

        Task<CommandResult> UnLikePageAsync(
            int pageId,
            CancellationToken? cancellationToken = null);

        /// <summary>
        /// Yields a NewThreadCreationDto, the same type that INewMessageThreadBuilder.CreateThread
        /// and IThreadService.CreateThreadAsync produce.
        /// </summary>
        Task<QueryResult<NewThreadCreationDto>> GetPageAdminsThreadAsync(
            int pageId,
            CancellationToken? cancellationToken = null);

        /// <summary>
        /// Returns QueryResult&lt;bool&gt; here, while IEditPageService.EditPageAsync returns
        /// CommandResult&lt;bool&gt; for the same EditPageDto.
        /// </summary>
        Task<QueryResult<bool>> EditPageAsync(EditPageDto editPageDto, CancellationToken? cancellationToken = null);

        Task<CommandResult> LikePagePostAsync(int postId, CancellationToken? cancellationToken = null);

        Task<CommandResult> UnlikePagePostAsync(int postId, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Takes the comment text together with a sequence of PostImage values, and returns a
        /// UserPagePostCommentDto in the CommandResult.
        /// </summary>
        Task<CommandResult<UserPagePostCommentDto>> PostCommentAsync(
            int postId,
            string commentBody,
            IEnumerable<PostImage> images,
            CancellationToken? cancellationToken = null);

        Task<QueryResult<PageSettings>> GetPageSettingsAsync(int pageId, CancellationToken? cancellationToken = null);

        Task<QueryResult<IEnumerable<UserProfileSummary>>> GetPageAdminsAsync(
            int pageId,
            CancellationToken? cancellationToken = null);

        Task<CommandResult> ArchivePageAsync(int pageId, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Paged by skip and take, with an optional startWith filter. Its shape matches
        /// IPageLikesService.GetPageLikesAsync, which names its size parameter pageSize.
        /// </summary>
        Task<QueryResult<ProgressivelyLoaded<UserProfileSummary>>> GetWhoLikedPageAsync(
            int pageId,
            int skip,
            int take,
            string startWith = "",
            CancellationToken? cancellationToken = null);
        /// <summary>
        /// Takes a comment id, whereas IPagePostCommentLikesService takes the whole
        /// UserPagePostCommentDto for the same action.
        /// </summary>
        Task<CommandResult> LikePagePostCommentAsync(
            int commentId,
            CancellationToken? cancellationToken = null);

        Task<CommandResult> UnlikePagePostCommentAsync(
            int commentId,
            CancellationToken? cancellationToken = null);

        Task<CommandResult> IgnorePageSuggestionsAsync(
            int pageId,
            CancellationToken? cancellationToken = null);

        /// <summary>
        /// Images and files are paged by skip and take and ordered by a SortOption, the type the
        /// page image and file providers expose through SortOptions.
        /// </summary>
        Task<QueryResult<List<PostedImage>>> GetPageImagesAsync(
            int pageId, 
            int skip, 
            int take,
            SortOption sortOption,
            CancellationToken? cancellationToken = null);

        Task<QueryResult<List<PostedFile>>> GetPageFilesAsync(
            int pageId, 
            int skip, 
            int take, 
            SortOption sortOption,
            CancellationToken? cancellationToken = null);

        /// <summary>
        /// The InsightsTimeRange argument selects the period the returned insights cover.
        /// </summary>
        Task<QueryResult<IEnumerable<Insight>>> GetPageInsightsAsync(int pageId, InsightsTimeRange range,
            CancellationToken? cancellationToken = null);
        /// <summary>
        /// Computes an int from an IFeedPost synchronously, so it returns a bare value with no
        /// result wrapper.
        /// </summary>
        int GetPostIdBasedOnPostType(IFeedPost feedPost);
        /// <summary>
        /// Like ArchivePageAsync, it takes only a page id and returns a plain CommandResult.
        /// </summary>
        Task<CommandResult> DeletePageAsync(int pageId, CancellationToken? cancellationToken = null);
    }
}
