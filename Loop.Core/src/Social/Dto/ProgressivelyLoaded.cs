/*
 * Generic batch for incremental loading: items fetched so far and whether another fetch is
 * possible.
 */
using System.Collections.Generic;

namespace Loop.Core.Social.Dto
{
    public class ProgressivelyLoaded<T> where T : class
    {
        public ProgressivelyLoaded()
        {
            // Starts empty rather than null, so callers can add or enumerate at once.
            Items = new List<T>();
        }

        public List<T> Items { get; set; }

        public bool CanFetchMore { get; set; }
    }
}
