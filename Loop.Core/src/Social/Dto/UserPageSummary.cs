/*
 * Page summary used in page lists and global search, with equality based on the page ID alone.
 */
namespace Loop.Core.Social.Dto
{
    using Common.Search;

    public class UserPageSummary : IUserPageSummary, IGlobalSearchPageItem
    {
        public int Id { get; set; }
        public string ImageUrl { get; set; }
        public string Name { get; set; }
        public bool IsMyPage { get; set; }
        public bool IsDefaultPage { get; set; }
        public bool IsOrganisationPage { get; set; }
        public int Followers { get; set; }
        /// <summary>
        /// False for a null, empty or whitespace-only URL.
        /// </summary>
        public bool HasImage => !string.IsNullOrWhiteSpace(ImageUrl);

        /// <summary>
        /// Summaries with the same Id are equal even when other fields differ, so hash sets and
        /// Distinct keep one of them.
        /// </summary>
        public override bool Equals( object obj )
        {
            if ( obj is UserPageSummary userPageSummary )
            {
                return Id == userPageSummary.Id;
            }

            return false;
        }

        /// <summary>
        /// Returns Id itself, consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return Id;
        }
    }
}
