/*
 * A labelled integer value, used as one entry of an InsightsModel.
 */
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    [Preserve]
    public class Insight
    {
        public string Label { get; set; }
        public int Value { get; set; }
    }
}
