/*
 * Request to create a page, holding its name, image file, admin user IDs and customer IDs.
 */
using System.Collections.Generic;
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    [Preserve]
    public class CreatePageDto
    {
        public string PageName { get; set; }
        public string ImageFile { get; set; }
        public IEnumerable<int> AdminUserIds { get; set; }
        public IEnumerable<int> CustomerIds { get; set; }
    }
}
