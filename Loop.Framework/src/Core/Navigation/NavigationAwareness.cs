using System.Threading.Tasks;

namespace Loop.Framework.Core.Navigation
{
    /// <summary>
    /// Called on a new page and its view model with the parameters, before the page is shown.
    /// </summary>
    public interface IInitialize
    {
        void Initialize(INavigationParameters parameters);
    }

    /// <summary>
    /// Awaited on a new page and its view model, after IInitialize and before the page is shown.
    /// </summary>
    public interface IInitializeAsync
    {
        Task InitializeAsync(INavigationParameters parameters);
    }

    /// <summary>
    /// Called when a page is left (OnNavigatedFrom) and when it becomes the page on screen
    /// (OnNavigatedTo).
    /// </summary>
    public interface INavigatedAware
    {
        void OnNavigatedFrom(INavigationParameters parameters);

        void OnNavigatedTo(INavigationParameters parameters);
    }

    public interface INavigationAware : INavigatedAware
    {
    }

    /// <summary>
    /// Called once, when the page has been removed for good.
    /// </summary>
    public interface IDestructible
    {
        void Destroy();
    }

    /// <summary>
    /// A view model that handles the device's back button itself (the page asks it first).
    /// </summary>
    public interface IBackButtonAware
    {
        bool NeedsUserConfirmationToNavigateBack { get; set; }

        Task<bool> OnBackButtonPress();
    }
}
