/*
 * Page number and size for a paged query, defaulting to page 0 with 20 items.
 */
namespace Loop.Core.Social.Dto
{
    public class PagedQuery
    {
        public int PageSize { get; set; }
        public int PageNumber { get; set; }

        /// <summary>
        /// Despite its name, this asks for page 0 with a size of 1000 rather than an unbounded
        /// size.
        /// </summary>
        public static PagedQuery GetAll() => new PagedQuery {PageNumber = 0, PageSize = 1000};

        public PagedQuery(int PageNumber = 0, int PageSize = 20)
        {
            this.PageNumber = PageNumber;
            this.PageSize = PageSize;
        }
    }
}
