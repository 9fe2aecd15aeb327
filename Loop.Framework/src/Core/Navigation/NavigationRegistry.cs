using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Forms;

namespace Loop.Framework.Core.Navigation
{
    /// <summary>
    /// The map is static, so registrations from every service collection share one process-wide key
    /// space.
    /// </summary>
    public static class NavigationRegistry
    {
        /// <summary>
        /// Gets the key for a page from the navigation registry
        /// </summary>
        /// <returns>The key.</returns>
        /// <param name="page">Page.</param>
        public static string GetKey(Page page)
        {
            // Matches the exact runtime type, so a derived page type is not found and the result
            // is null. If several keys map to the same type, whichever comes first in dictionary
            // order wins.
            return NavigationMap.FirstOrDefault(x => x.Value.Key == page.GetType()).Key;
        }

        /// <summary>
        /// Gets the page type for a given key string
        /// </summary>
        /// <returns>The page type.</returns>
        /// <param name="key">Key.</param>
        public static Type GetPageType(string key)
        {
            EnsureKeyIsRegistered(key);
            // Throws ArgumentException for an unknown key, and ArgumentNullException for a null
            // key.
            return NavigationMap[key].Key; 
        }

        /// <summary>
        /// Gets the view model type for a given page key
        /// </summary>
        /// <returns>The view model type.</returns>
        /// <param name="key">The key for the page.</param>
        public static Type GetViewModelType(string key)
        {
            EnsureKeyIsRegistered(key);
            return NavigationMap[key].Value;
        }

        /// <summary>
        /// Gets the view model type for a specified page instance
        /// </summary>
        /// <returns>The view model type.</returns>
        /// <param name="page">The page.</param>
        public static Type GetViewModelType(Page page)
        {
            // Returns null for an unregistered page and for a page registered without a view
            // model.
            return NavigationMap.FirstOrDefault(x => x.Value.Key == page.GetType()).Value.Value;
        }

        /// <summary>
        /// Gets the page/view model type mapping.
        /// </summary>
        /// <returns>The page view model type mapping.</returns>
        /// <param name="key">Key.</param>
        public static KeyValuePair<Type, Type> GetPageViewModelMapping(string key)
        {
            EnsureKeyIsRegistered(key);
            return NavigationMap[key];
        }

        /// <summary>
        /// Gets the page/view model type mapping.
        /// </summary>
        /// <returns>The page view model type mapping.</returns>
        /// <param name="page">Page.</param>
        public static KeyValuePair<Type, Type> GetPageViewModelMapping(Page page)
        {
            // For an unregistered page, this returns a pair with both types null.
            return NavigationMap.FirstOrDefault(x => x.Value.Key == page.GetType()).Value;
        }

        /// <summary>
        /// Registers a page type in dependency injection for future navigation
        /// </summary>
        public static IServiceCollection RegisterForNavigation<TPage, TViewModel>(this IServiceCollection services, string key = null)
            where TPage : Page
            where TViewModel : class
        {
            var pageType = typeof(TPage);
            var viewModelType = typeof(TViewModel);

            if (string.IsNullOrWhiteSpace(key))
            {
                // The default key is the short type name, so LoginPage in two namespaces maps to
                // the one key "LoginPage".
                key = pageType.Name;
            }

            // Services are added even when the key already exists, which leaves duplicate
            // transient descriptors.
            services.AddTransient(pageType);
            services.AddTransient(viewModelType);

            // The first mapping for a key wins, and later registrations never replace it.
            if (NavigationMap.ContainsKey(key))
            {
                return services;
            }

            var pagePair = new KeyValuePair<Type, Type>(pageType, viewModelType);
            NavigationMap.Add(new KeyValuePair<string, KeyValuePair<Type, Type>>(key, pagePair));

            return services;
        }

        /// <summary>
        /// Registers a page type in dependency injection for future navigation
        /// </summary>
        public static IServiceCollection RegisterForNavigation<TPage>(this IServiceCollection services, string key = null)
            where TPage : Page
        {
            var pageType = typeof(TPage);

            if (string.IsNullOrWhiteSpace(key))
            {
                key = pageType.Name;
            }

            services.AddTransient(typeof(TPage));

            if (NavigationMap.ContainsKey(key))
            {
                return services;
            }

            // A page-only registration stores a null view model type.
            var pagePair = new KeyValuePair<Type, Type>(pageType, null);
            NavigationMap.Add(new KeyValuePair<string, KeyValuePair<Type, Type>>(key, pagePair));

            return services;
        }

        private static readonly IDictionary<string, KeyValuePair<Type, Type>> NavigationMap =
            new Dictionary<string, KeyValuePair<Type, Type>>();

        static void EnsureKeyIsRegistered(string key)
        {
            if (!NavigationMap.ContainsKey(key))
            {
                throw new System.ArgumentException("The key " + key + " is not registered in the navigation registry!");
            }
        }
    }
}
