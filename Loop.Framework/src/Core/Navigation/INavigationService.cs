using System.Threading.Tasks;

namespace Loop.Framework.Core.Navigation
{
    /// <summary>
    /// Navigation by route: "A/B" pushes A then B, "/A/B" replaces the main page, "../" goes one
    /// page back and "../A" goes back, then pushes A.
    /// </summary>
    public interface INavigationService
    {
        Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true);

        Task<INavigationResult> GoBackAsync(INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true);

        bool HasMainPage();
    }
}
