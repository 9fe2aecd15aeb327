using Loop.Core.Social.Groups;

namespace Loop.Core.Social.AdminPanel.Groups
{
    /// <summary>
    /// Group timeline read through the admin endpoints; the base timeline service pages it as an
    /// IGroupProvider.
    /// </summary>
    public interface IAdminGroupProvider : IGroupProvider
    {
    }
}
