/*
 * Stands in for the app's navigation. It appends each requested route and its parameters to a list
 * and reports success. Going back records nothing here.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Framework.Core.Navigation;

namespace Loop.Tests.App
{
    /// <summary>
    /// Records the routes the app asks to open, in order, and reports each navigation done.
    /// </summary>
    internal class RecordingNavigationService : IPopupNavigationService
    {
        /// <summary>
        /// Kept in call order, so tests can take the only route, the last one or one by index.
        /// </summary>
        public List<(string Route, INavigationParameters Parameters)> Opened { get; } = new List<(string, INavigationParameters)>();

        public Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            Opened.Add((name, parameters));
            return Task.FromResult<INavigationResult>(new NavigationResult { Success = true });
        }

        /// <summary>
        /// Nothing is recorded here; NavigationRecorder hides this method with its own and also
        /// re-implements the interface, so calls made through the interface reach its version.
        /// </summary>
        public Task<INavigationResult> GoBackAsync(INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
            => Task.FromResult<INavigationResult>(new NavigationResult { Success = true });

        public bool HasMainPage() => true;
    }
}
