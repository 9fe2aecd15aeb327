/*
 * Declares one conversion from the DTO AppFeatures type to the core Features AppFeatures type.
 */
using Loop.Core.Features;
using Loop.Core.Roster.Dto;

namespace Loop.Core.Roster.Mappers
{
    public interface IRosterAppFeatureMapper
    {
        /// <summary>
        /// Both types are written out in full because they share the name AppFeatures and both
        /// namespaces are imported.
        /// </summary>
        Loop.Core.Features.AppFeatures MapAppFeatures(Loop.Core.Roster.Dto.AppFeatures appFeatures);
    }
}
