/*
 * Response envelope holding a list of feature toggles alongside string Code and Response fields.
 */
using System.Collections.Generic;

namespace Loop.Core.Social.Premium.Dto.FeatureToggles
{
    public class FeatureTogglesResponseDto
    {
        public List<FeatureToggleDto> FeatureToggles { get; set; }
        public string Code { get; set; }
        public string Response { get; set; }
    }
}
