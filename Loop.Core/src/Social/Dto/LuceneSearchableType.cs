namespace Loop.Core.Social.Dto
{
    /// <summary>
    /// Internal searchable types.
    /// </summary>
    public enum LuceneSearchableType
    {
        /// <summary>
        /// All is the bitwise OR of the other three members, 1 | 2 | 4 = 7, so every member must
        /// stay a distinct power of two.
        /// </summary>
        All = Profile | Group | Page,
        Profile = 1,
        Group = 2,
        Page = 4
    }
}
