/*
 * A page of group post comments, with a flag for whether more results exist.
 */
using System.Collections.Generic;
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    [Preserve(AllMembers = true)]
    public class GroupPostCommentCollectionDto
    {
        public bool HasMoreResults { get; set; }
        public List<GroupPostCommentDto> GroupPostCommentDtos { get; set; }
    }
}
