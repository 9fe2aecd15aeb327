/*
 * A batch of page post comments with its batch size and whether more comments remain.
 */
using System.Collections.Generic;

namespace Loop.Core.Social.Dto
{
    public class UserPagePostCommentCollectionDto
    {
        public bool HasMoreResults { get; set; }
        public int Take { get; set; }
        public List<UserPagePostCommentDto> UserPagePostCommentDtos { get; set; }
    }
}
