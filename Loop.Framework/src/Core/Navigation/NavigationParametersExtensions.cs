namespace Loop.Framework.Core.Navigation
{
    public static class NavigationParametersExtensions
    {
        /// <summary>
        /// How the page that received these parameters was reached; parameters that did not come
        /// through the navigation service count as New.
        /// </summary>
        public static NavigationMode GetNavigationMode(this INavigationParameters parameters)
        {
            return (parameters as NavigationParameters)?.NavigationMode ?? NavigationMode.New;
        }
    }
}
