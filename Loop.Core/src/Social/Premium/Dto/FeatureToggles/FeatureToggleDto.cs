/*
 * Data shape for one feature toggle: customer and feature ids, a name, and an enabled flag.
 */
namespace Loop.Core.Social.Premium.Dto.FeatureToggles
{
    public class FeatureToggleDto
    {
        public string CustomerId { get; set; }

        public string FeatureId { get; set; }

        public string FeatureName { get; set; }

        public bool Enabled { get; set; }
    }
}
