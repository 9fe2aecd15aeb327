/*
 * A customer's name together with its links; each link carries an Id, display text and a URL.
 */
using System.Collections.Generic;
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    [Preserve]
    public class CustomersUsefulLinksDto
    {
        public string CustomerName { get; set; }

        public IEnumerable<UsefulLinkDto> Links { get; set; }
    }

    [Preserve]
    public class UsefulLinkDto
    {
        public int Id { get; set; }

        public string Text { get; set; }

        public string Url { get; set; }
    }
}
