/*
 * Changes to the page identified by PageId: name, image file, description and admins, with an
 * ImageHasChanged flag sent alongside ImageFile.
 */
using Loop.Core.Utility;
using System.Collections.Generic;

namespace Loop.Core.Social.Dto
{
    [Preserve]
    public class EditPageDto
    {
        public int PageId { get; set; }
        public string PageName { get; set; }
        public string ImageFile { get; set; }
        public string Description { get; set; }
        public IEnumerable<int> AdminUserIds { get; set; }
        public bool ImageHasChanged { get; set; }
    }
}
