/*
 * A batch of profile post comments plus a flag telling whether more can be fetched.
 */
using System.Collections.Generic;

namespace Loop.Core.Social.Dto
{
    public class ProfilePostCommentCollectionDto
    {
        public bool HasMoreResults { get; set; }
        public List<ProfilePostCommentDto> ProfilePostCommentDtos { get; set; }
    }
}
