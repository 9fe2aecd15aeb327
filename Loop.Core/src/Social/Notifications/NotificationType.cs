namespace Loop.Core.Social.Notifications
{
    /// <summary>
    /// Numeric values are fixed and some are skipped, so do not renumber.
    /// </summary>
    public enum NotificationType
    {
        /// <summary>
        /// Members without a comment are left unexplained here.
        /// </summary>
        GroupAcceptance = 0,

        //User is a member of a group, and one of the other members posted on the timeline of the group
        PostGroupTimeline = 1,

        //User posted on a group timeline, and one of the members of the group commented on the User's post
        CommentGroupTimeline = 2,

        //User posted on a group timeline, and one of the members of the group commented on the User's post
        //There are 1 or more other people who has commented, but commented a longer ago than the user
        CommentGroupTimelineAfterYou = 3,

        // User liked a post on a user profile timeline
        LikeProfileTimelinePost = 4,

        LikeProfileTimelineComment = 5,

        LikeGroupTimelinePost = 6,

        // Author of the post liked a comment on a post
        LikeGroupTimelineComment = 7,

        //User's profile timeline was posted on
        PostProfileTimeline = 10,

        //User was commented on his profile timeline
        CommentProfileTimeline = 11,

        //User has been commented on his profile timeline, but the comment was after his comment
        CommentProfileTimelineAfterYou = 12,

        ConnectionAcceptance = 13,

        //An item is posted to user's timeline feed
        PostTimelineFeed = 14,

        ConnectionRequestReceived = 15,
        
        //A user votes for the poll in group
        PollReceived = 16,

        // A group invitation has been made
        GroupInvite = 17,

        // New Message sent
        NewMessageSent = 18,

        /// <summary>
        /// Fallback value that stays far from the real values.
        /// </summary>
        Unknown = 9999
    }
}
