namespace Loop.Core.Social.Dto.Interfaces
{
    /// <summary>
    /// Each customer has several features that can be toggled, Task Boards, User profile, Groups, etc.
    /// </summary>
    public interface IFeatureToggles
    {
        /// <summary>
        /// Enable / disable task boards for the user.
        /// </summary>
        bool TaskBoards { get; }

        /// <summary>
        /// Enable / disable pages feature for the user.
        /// </summary>
        bool Pages { get; }

        /// <summary>
        /// Enable / disable support hub for user.
        /// </summary>
        bool SupportHub { get; }

        /// <summary>
        /// Enable / disable career zone for the user.
        /// </summary>
        bool CareerZone { get; }
    }
}
