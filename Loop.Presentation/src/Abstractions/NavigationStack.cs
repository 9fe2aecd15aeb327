using Xamarin.Forms;

namespace Loop.Presentation.Abstractions
{
    /// <summary>
    /// For a screen that is opened again on top of the flow that led to it (the ClearNavigationStack
    /// parameter): the pages between the root and the new top are removed, so going back lands on
    /// the root.
    /// </summary>
    public static class NavigationStack
    {
        /// <summary>
        /// This removes every page except the root (index 0) and the current top page. For a count
        /// of 5 it removes indices 3, 2 and 1 in that order. Going from high to low keeps the
        /// indices that are still to be removed from shifting. With no reachable stack the count
        /// falls back to 2, so nothing is removed.
        /// </summary>
        public static void ClearBetweenRootAndTop()
        {
            var navigation = Application.Current?.MainPage?.Navigation;
            var navigationStackCount = navigation?.NavigationStack?.Count ?? 2;

            for (var i = 2; i < navigationStackCount; i++)
            {
                navigation.RemovePage(navigation.NavigationStack[navigationStackCount - i]);
            }
        }
    }
}
