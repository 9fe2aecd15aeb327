using System;
using System.Collections.Generic;
using System.Linq;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Media;

namespace Loop.App.Models.Timeline
{
    /// <summary>
    /// One comment of a post on the comments screen, over the comment as the API gave it.
    /// </summary>
    public class TimelineCommentModel : BindableBase
    {
        private bool _isLikedByViewer;
        private int _likeCount;

        public TimelineCommentModel(IPostCommentDto comment)
        {
            Comment = comment;
            _isLikedByViewer = comment.IsLikedByViewer;
            _likeCount = comment.LikeCount;
            Images = ImageHelpers.MediaAssetsFromUris(comment.Attachments?
                .Where(x => x.Type == AttachmentType.Image && !string.IsNullOrEmpty(x.Url))
                .Select(x => x.Url) ?? Enumerable.Empty<string>()).ToList();
            ImageSelectInfo = new FeedImageSelectInfo { PostId = comment.CommentId };
        }

        public IPostCommentDto Comment { get; }

        public int CommentId => Comment.CommentId;

        public string Body => Comment.Body;

        public string Author => Comment.Author?.Name;

        public string Avatar => Comment.Author?.ImageUrl;

        public bool HasAvatar => !string.IsNullOrWhiteSpace(Avatar);

        public DateTime Created => Comment.Created;

        public bool IsAuthor => Comment.IsAuthor;

        public bool IsRemoved => Comment.RemovedDateTime.HasValue;

        public List<MediaAsset> Images { get; }

        public bool HasImages => Images.Any();

        /// <summary>
        /// What a tap on the comment's picture passes: the comment's id stands in the PostId.
        /// </summary>
        public FeedImageSelectInfo ImageSelectInfo { get; }

        public bool IsLikedByViewer
        {
            get => _isLikedByViewer;
            set => SetProperty(ref _isLikedByViewer, value);
        }

        public int LikeCount
        {
            get => _likeCount;
            set => SetProperty(ref _likeCount, value);
        }

        /// <summary>
        /// Counts the viewer's like, or its removal, here and on the comment.
        /// </summary>
        public void ToggleLike()
        {
            IsLikedByViewer = !IsLikedByViewer;
            LikeCount += IsLikedByViewer ? 1 : -1;
            Comment.IsLikedByViewer = IsLikedByViewer;
            Comment.LikeCount = LikeCount;
        }
    }
}
