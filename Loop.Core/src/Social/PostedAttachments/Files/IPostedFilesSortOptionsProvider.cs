/*
 * Declares a source of the SortOption list offered for posted files.
 */
using Loop.Core.Social.Dto;
using System.Collections.Generic;

namespace Loop.Core.Social.PostedAttachments.Files
{
    public interface IPostedFilesSortOptionsProvider
    {
        List<SortOption> Provide();
    }
}
