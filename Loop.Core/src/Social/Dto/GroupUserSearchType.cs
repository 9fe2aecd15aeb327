/*
 * Selects which group users a search covers: members or admins.
 */
namespace Loop.Core.Social.Dto
{
    public enum GroupUserSearchType
    {
        GroupMembers,
        GroupAdmins
    }
}
