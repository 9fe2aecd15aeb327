/*
 * Wraps a list of Insight entries and reads five totals from fixed positions: posts, comments,
 * likes, interactions and followers at indexes 0 to 4.
 */
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Utility;
using Newtonsoft.Json;

namespace Loop.Core.Social.Dto
{
    [Preserve]
    public class InsightsModel
    {
        public InsightsModel(IEnumerable<Insight> insights)
        {
            // Copies the sequence into a list, while a null sequence leaves Insights null.
            Insights = insights != null ? insights.ToList() : null;
        }

        public List<Insight> Insights { get; }

        public string TotalPostsLabel => Insights[0]?.Label;
        /// <summary>
        /// A null entry at an index gives 0 and a null label; for example, a first entry with Value
        /// 12 gives TotalPosts 12. Each accessor needs the list to reach its index.
        /// </summary>
        public int TotalPosts => Insights[0]?.Value ?? 0;

        public string TotalCommentsLabel => Insights[1]?.Label;
        public int TotalComments => Insights[1]?.Value ?? 0;

        public string TotalLikesLabel => Insights[2]?.Label;
        public int TotalLikes => Insights[2]?.Value ?? 0;

        public string TotalInteractionsLabel => Insights[3]?.Label;
        public int TotalInteractions => Insights[3]?.Value ?? 0;

        public string TotalFollowersLabel => Insights[4]?.Label;
        public int TotalFollowers => Insights[4]?.Value ?? 0;
    }
}
