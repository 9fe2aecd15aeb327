namespace Loop.Core.Roster.Dto.Enum
{
    /// <summary>
    /// An enum consist of the application codes
    /// HR, EOL, CS, SolveZo
    /// </summary>
    public enum ApplicationCodesEnum
    {
        /// <summary>
        /// Values are implicit (0 to 3), so reordering these members changes the number each code
        /// maps to.
        /// </summary>
        HR,
        EOL,
        CS,
        SolveZo
    }
}
