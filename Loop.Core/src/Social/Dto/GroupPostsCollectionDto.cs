/*
 * A page of group posts, with a flag for whether more results exist.
 */
using System.Collections.Generic;
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    [Preserve(AllMembers = true)]
    public class GroupPostsCollectionDto
    {
        public bool HasMoreResults { get; set; }
        public List<GroupPostDto> Posts { get; set; }
    }
}
