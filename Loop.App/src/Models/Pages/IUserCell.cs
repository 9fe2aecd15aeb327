using Loop.Core.Users;

namespace Loop.App.Models.Pages
{
    /// <summary>
    /// A list row that shows a person.
    /// </summary>
    public interface IUserCell
    {
        UserProfileSummary User { get; }
    }
}
