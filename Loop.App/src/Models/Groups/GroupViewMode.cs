namespace Loop.App.Models.Groups
{
    /// <summary>
    /// How a group's newsfeed is seen: by a member, by someone not (yet) in it, or by a moderator
    /// of its organisation.
    /// </summary>
    public enum GroupViewMode
    {
        Member,
        NonMember,
        Moderator
    }
}
