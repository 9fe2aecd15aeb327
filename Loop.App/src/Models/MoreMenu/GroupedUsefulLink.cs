/*
 * Holds the given links as list items under a title, forming one section of a grouped list.
 */
using System.Collections.Generic;
using Loop.Core.Social.Dto;

namespace Loop.App.Models.MoreMenu
{
    public class GroupedUsefulLink : List<UsefulLinkDto>
    {
        public string Title { get; set; }

        public GroupedUsefulLink(string title, List<UsefulLinkDto> links) : base(links)
        {
            Title = title;
        }
    }
}
