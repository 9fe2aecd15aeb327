/*
 * Declares a source of the SortOption list offered for posted images.
 */
using Loop.Core.Social.Dto;
using System.Collections.Generic;

namespace Loop.Core.Social.PostedAttachments.Images
{
    public interface IPostedImagesSortOptionsProvider
    {
        List<SortOption> Provide();
    }
}
