/*
 * A batch of page posts with its batch size, the post ID it starts from and a more-results flag.
 */
using System.Collections.Generic;

namespace Loop.Core.Social.Dto
{
    public class UserPagePostCollection
    {
        public bool HasMoreResults { get; set; }

        public int Take { get; set; }

        public int StartingFromPostId { get; set; }
        public List<UserPagePostDto> Posts { get; set; }
    }
}
