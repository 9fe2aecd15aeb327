/*
 * Extends IPagesProvider with the ids of liked pages.
 */
using System.Collections.Generic;

namespace Loop.Core.Social.Pages
{
    public interface ILikedPagesProvider : IPagesProvider
    {
        IEnumerable<int> LikedPageIds { get; }
    }
}
