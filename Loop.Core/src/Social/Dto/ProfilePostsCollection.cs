/*
 * A batch of profile posts and whether more remain to fetch.
 */
using System.Collections.Generic;

namespace Loop.Core.Social.Dto
{
    public class ProfilePostsCollection
    {
        public bool HasMoreResults { get; set; }
        public List<ProfilePostDto> Posts { get; set; }
    }
}
